/*
 * Edits the CAN messages of a binary send configuration in two virtual-mode grids. The left grid
 * shows BinDbcView.ListBinMsgView. The right grid shows the data increment rules of the message
 * held in BinMsgViewEdit. Both grids read and write those lists through CellValueNeeded and
 * CellValuePushed; clicking a message row swaps BinMsgViewEdit and rebuilds the right grid. Edits
 * go through FileChanged, which sets _isFileChanged and adds an asterisk to the title shown here
 * and in a parent BinDataWnd; _isChanged records any change, including selection. Saving and OK
 * both end pending edits, validate the lists, then copy the header controls into a new DBC through
 * CtrolToDbc, stopping at the first error shown in a message box.
 */
using Common;
using Common.Resource;
using CommonCtrl;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;

namespace Steps
{
    public partial class BinDataEdit : Form
    {
        /// <summary>
        /// Builds the form in a fixed order. The combo items must exist before RefreshPackCtrol
        /// sets SelectedIndex on those combos; an index with no items throws, and the error is
        /// caught and logged with the header only partly filled. The show mode must be stored
        /// before Init, because Init reloads from disk and marks selections only for MiscConfig and
        /// CtrlBinData.
        /// </summary>
        public BinDataEdit(DBC dbc, BinDataWnd.ShowMode Showmode)
        {
            // Held true for the whole construction, so the TextChanged and CheckedChanged handlers
            // raised while filling the controls do not call FileChanged and mark a just-opened
            // configuration dirty.
            _isLoading = true;
            InitializeComponent();
           
            InitComBox();
            BinDataShowMode = Showmode;
            RefreshPackCtrol(dbc);
            RefreshLanguage();

            // Hides the check column in the redisplay modes, so it must run after the show mode is
            // stored.
            VisibleManage();

            Init(dbc);

            _isLoading = false;
        }

        #region 成员
        /// <summary>
        /// Drives the save prompt in CheckDbcSave and the trailing asterisk in RefreshTitle. Only a
        /// successful save, New or Open clears it.
        /// </summary>
        private bool _isFileChanged;
        /// <summary>
        /// Reports any edit, including check-box selection changes that leave the file clean.
        /// Nothing in this class sets it back to false; a caller must reset it through the setter.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
            set
            {
                _isChanged = value;
            }
        }

        private bool _isChanged;
        /// <summary>
        /// While true, the change handlers skip FileChanged, because code rather than the user is
        /// filling the controls.
        /// </summary>
        private bool _isLoading = false;
        /// <summary>
        /// Read by the insert, delete, select, copy and paste handlers, by RefreshCanFD and
        /// RefreshCommBoxType, and by EnableEditManage on Load. Changing it after Load does not
        /// re-enable or disable controls already handled.
        /// </summary>
        private bool _enableEdit = true;
        public bool EnableEdit
        {
            get
            {
                return _enableEdit;
            }
            set
            {
                _enableEdit = value;
            }
        }

        /// <summary>
        /// Decides whether Init reloads the DBC from its file, whether the check column shows, and
        /// for CtrlBinData the message limit in btnOk_Click.
        /// </summary>
        private BinDataWnd.ShowMode _binDataShowMode;
        public BinDataWnd.ShowMode BinDataShowMode
        {
            get
            {
                return _binDataShowMode;
            }
            set
            {
                _binDataShowMode = value;
            }
        }

        /// <summary>
        /// Receives the DBC that btnOk_Click builds from the selected messages; it is replaced on
        /// every OK attempt, including failed ones.
        /// </summary>
        private DBC _binDbc;
        public DBC BinDbc
        {
            get
            {
                return _binDbc;
            }
            set
            {
                _binDbc = value;
            }
        }

        /// <summary>
        /// Owns ListBinMsgView, the list the message grid shows by row index; the virtual grid
        /// stores no values of its own.
        /// </summary>
        DbcView BinDbcView = new DbcView();
        /// <summary>
        /// The message whose increment rules fill the right grid. It is the same object as an entry
        /// of ListBinMsgView, so rule edits change that message in place. When the list is empty it
        /// is a fresh view that is not in the list.
        /// </summary>
        BinMsgView BinMsgViewEdit = new BinMsgView(false);
        /// <summary>
        /// Row of BinMsgViewEdit in the message list; the click, insert and delete handlers keep
        /// the two in step.
        /// </summary>
        int BinMsgViewIndex = 0;

        /// <summary>
        /// Clipboards for the two grids. Copy clears them before adding, so each holds at most one
        /// entry, keyed true when the copied rows were contiguous. Paste reads that single entry
        /// whatever its key is.
        /// </summary>
        Dictionary<bool, List<BinMsgView>> dicCopyBinMsg = new Dictionary<bool, List<BinMsgView>>();
        Dictionary<bool, List<DataAddView>> dicCopyDataAdd = new Dictionary<bool, List<DataAddView>>();

        /// <summary>
        /// Number of data bytes in a frame: 8 for CAN and 64 once CAN FD is checked. Increment
        /// rules are clamped so that start plus length stays within it.
        /// </summary>
        byte DataAddIndexMax = 8;
        /// <summary>
        /// File the configuration belongs to. It is set from the loaded DBC by RefreshPackCtrol and
        /// by the save dialog, and shown in the title.
        /// </summary>
        private string _Path = string.Empty;
        #endregion

        #region 视图显示
        /// <summary>
        /// 可视操作
        /// </summary>
        private void VisibleManage()
        {
            // Both redisplay modes hide the selection column; other modes keep it.
            if (BinDataShowMode == BinDataWnd.ShowMode.Redisplay || BinDataShowMode == BinDataWnd.ShowMode.CtrlRedisplay)
            {
                colCheck.Visible = false;
            }
        }

        /// <summary>
        /// 可编辑操作
        /// </summary>
        private void EnableEditManage()
        {
            // Only disabling happens here. When editing is allowed nothing is touched, so the
            // designer and refresh states remain.
            if (!_enableEdit)
            {
                EnableControl(this);
            }
        }
        /// <summary>
        /// 禁用或者启用控件
        /// </summary>
        /// <param name="panelCtr">控件ctrl</param>
        private void EnableControl(Control panelCtr)
        {
            try
            {
                if (panelCtr == null)
                    return;
                if (panelCtr.Controls == null || panelCtr.Controls.Count == 0)
                {
                    return;
                }
                // Walks the control tree. Labels stay enabled so their text stays readable. Grids
                // become read-only rather than disabled, so they can still be scrolled and
                // selected. Controls without children are disabled. Containers are recursed into,
                // so only their leaf controls are disabled and the container itself stays enabled.
                foreach (Control ctrl in panelCtr.Controls)
                {
                    if (ctrl is Label || ctrl is DevComponents.DotNetBar.LabelX)
                    {
                        continue;
                    }

                    if (ctrl is DataGridView)
                    {
                        var dgvTemp = ctrl as DataGridView;
                        if (dgvTemp != null)
                        {
                            dgvTemp.ReadOnly = true;
                        }
                        continue;
                    }

                    // A control with children skips this branch and reaches the recursive call
                    // below instead.
                    if (ctrl.Controls != null && ctrl.Controls.Count == 0)
                    {
                        ctrl.Enabled = false;
                        continue;
                    }
                    // 递归检测所有子容器
                    EnableControl(ctrl);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region 事件 
        /// <summary>
        /// Applies the title and the edit lock once the form loads. RefreshTitle notifies a parent
        /// only if ParentForm is set by then.
        /// </summary>
        private void BinDataEdit_Load(object sender, EventArgs e)
        {
            RefreshTitle();
            EnableEditManage();
        }

        /// <summary>
        /// CheckDbcSave returns false when the user chose to save and the save failed or was
        /// cancelled; the form then stays open. Answering No to the prompt lets it close and drops
        /// the edits.
        /// </summary>
        public void BinDataEdit_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!CheckDbcSave())
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region 初始化
        public void Init(DBC dbc)
        {
            try
            {
                // Starts from the passed DBC. In MiscConfig and CtrlBinData, the copy on disk
                // replaces it when the path exists, so the grid shows the whole file while the
                // passed DBC only marks which messages are selected.
                DBC dbcShow = dbc;
                if (BinDataShowMode == BinDataWnd.ShowMode.MiscConfig || BinDataShowMode == BinDataWnd.ShowMode.CtrlBinData)
                {
                    if (System.IO.File.Exists(dbc.DBCFilePath))
                    {
                        // A load that yields null becomes an empty DBC, so the grid shows no
                        // messages instead of failing on null.
                        dbcShow = XmlDBC.LoadFile(dbc.DBCFilePath);
                        if (dbcShow == null)
                        {
                            dbcShow = new DBC();
                        }
                        // Refills the header controls from the file copy, which also takes _Path
                        // from it.
                        RefreshPackCtrol(dbcShow);
                    }
                }

                InitDataGridView(dbcShow);
                if (BinDataShowMode == BinDataWnd.ShowMode.MiscConfig || BinDataShowMode == BinDataWnd.ShowMode.CtrlBinData)
                {
                    // Selection is applied after the grid list has been rebuilt, since it searches
                    // that list.
                    InitSelectDBC(dbc);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Marks as selected each listed message that Equals a message of the given DBC. The match
        /// depends on how BinMsgView.Equals compares with a DBCMessage, and messages with no match
        /// are skipped silently. FindIndex stops at the first match, so when the list holds
        /// duplicates only one row is marked.
        /// </summary>
        private void InitSelectDBC(DBC dbcSelect)
        {
            try
            {
                foreach (DBCMessage item in dbcSelect.messages)
                {
                    int index = BinDbcView.ListBinMsgView.FindIndex(p => p.Equals(item));
                    if (index != -1)
                    {
                        BinDbcView.ListBinMsgView[index].Select = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void InitDataGridView(DBC dbc)
        {
            try
            {
                // Rebuilds the message list from the DBC and sizes the virtual grid to it; the
                // rows then pull their values through CellValueNeeded.
                BinDbcView.ListBinMsgView = BinDbcView.GetBinMsgView(dbc);
                dataGridViewSendList.RowCount = BinDbcView.ListBinMsgView.Count;
                //选择项
                BinMsgViewIndex = 0;
                // Defaults to a fresh view that is not in the list. Below, it is replaced by the
                // current or first message when the list is not empty.
                BinMsgViewEdit = new BinMsgView(false);

                if (BinDbcView.ListBinMsgView.Count > 0)
                {
                    // If the grid already has a current cell, that row is kept when it still
                    // exists in the new list; with no current cell the first message is used.
                    // Example: current row 3 with 2 new messages fails the check, so
                    // BinMsgViewEdit stays the fresh view and the index stays 0.
                    if (dataGridViewSendList.CurrentCell != null)
                    {
                        int irow = dataGridViewSendList.CurrentCell.RowIndex;
                        if (BinDbcView.ListBinMsgView.Count > irow)
                        {
                            BinMsgViewIndex = irow;
                            BinMsgViewEdit = BinDbcView.ListBinMsgView[irow];
                        }
                    }
                    else
                    {
                        BinMsgViewEdit = BinDbcView.ListBinMsgView[0];
                    }
                }
                // Resizes both grids, so the right grid now lists the rules of the chosen message.
                RefreshDataGridView();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化下拉框
        /// </summary>
        private void InitComBox()
        {
            // Item order matters. CycleMode, PackSend and CommBoxType are cast straight to and
            // from SelectedIndex in RefreshPackCtrol and CtrolToDbc, so each list must follow its
            // enum's order.
            comboBoxCycleType.Items.Clear();
            comboBoxCycleType.Items.Add(Resource.FrameLoop);
            comboBoxCycleType.Items.Add(Resource.PacketLoop);

            colFrameType.Items.Clear();
            colFrameType.Items.Add(Resource.StandardFrame);
            colFrameType.Items.Add(Resource.ExtendFrame);

            colSendType.Items.Clear();
            colSendType.Items.Add(Resource.ManySend);
            colSendType.Items.Add(Resource.CycleSend);

            comboBoxPackSendType.Items.Clear();
            comboBoxPackSendType.Items.Add(Resource.ManySend);
            comboBoxPackSendType.Items.Add(Resource.CycleSend);

            // The byte order names are fixed strings and are not localized.
            colOrder.Items.Clear();
            colOrder.Items.Add("Motorola");
            colOrder.Items.Add("Intel");

            // Combo cells need their value to be one of these items; any other value raises
            // DataError, which the empty handlers swallow.
            colAdd.Items.Clear();
            colAdd.Items.Add(Resource.yes);
            colAdd.Items.Add(Resource.no);

            colAddLen.Items.Clear();
            // Default length choices are 1 to 8. dataGridViewAutoAdd_EditingControlShowing
            // rebuilds the editing combo per row to fit the start byte and DataAddIndexMax.
            for (int i = 0; i < 8; i++)
            {
                colAddLen.Items.Add((i + 1).ToString());
            }

            // Index 0 is the plain CAN box; RefreshCommBoxType disables CAN FD and the message
            // channel for that index.
            comboBoxCommBoxType.Items.Clear();
            comboBoxCommBoxType.Items.Add(Resource.CanCommBox);
            comboBoxCommBoxType.Items.Add(Resource.CanFDCommBox);
        }
        /// <summary>
        /// 语言转换
        /// </summary>
        private void RefreshLanguage()
        {
            //行
            colIndex.HeaderText = Resource.index;   //序号
            // CheckMsg and CheckDataAddInfo quote these header texts in their error messages, so a
            // change here also changes those messages.
            colCheck.HeaderText = Resource.select;  //选择
            colMsgName.HeaderText = Resource.Name;  //名称
            colFrameSend.HeaderText = Resource.TheNumberOfTransmissions;     //发送次数
            colFrameInterval.HeaderText = Resource.Interval + "(ms)";     //间隔

            colSendType.HeaderText = Resource.sendType;     //发送方式

            colAddIndex.HeaderText = Resource.index;    //序号
            colAdd.HeaderText = Resource.DataIncrement; //数据递增
            colOrder.HeaderText = Resource.Order;   //字节顺序
            colAddStart.HeaderText = Resource.StartByte;//起始字节
            colAddLen.HeaderText = Resource.ByteLength;     //字节长度
            colAddStep.HeaderText = Resource.IncrementalStep;   //递增步长
            colAddMax.HeaderText = Resource.IncrementalLimit;   //递增上限

            // The ID header is fixed text, not a resource.
            colMsgID.HeaderText = "ID(Hex)";    //ID
            colFrameType.HeaderText = Resource.FrameType;   //帧类型
            colData.HeaderText = Resource.data + "(Hex)";   //数据

            //空间信息
            labCanID.Text = Resource.CanID;                         //CAN接口
            // Each label also gets a tool tip with its own text, which shows the full wording when
            // the fixed-width label cuts it off.
            toolTip1.SetToolTip(labCanID, Resource.CanID);           //CAN接口
            labCycleType.Text = Resource.LoopType;               //循环类型
            toolTip1.SetToolTip(labCycleType, Resource.LoopType);           //循环类型
            labPackSendType.Text = Resource.PackSendType;           //包发送方式
            toolTip1.SetToolTip(labPackSendType, Resource.PackSendType);    //包发送方式
            labPackSend.Text = Resource.NumberOfPacketsSent;        //包发送次数
            toolTip1.SetToolTip(labPackSend, Resource.NumberOfPacketsSent); //包发送次数
            labPackInterval.Text = Resource.PacketInterval + "(ms)";  //包间隔
            toolTip1.SetToolTip(labPackInterval, Resource.PacketInterval + "(ms)");  //包间隔
            labRemark.Text = Resource.remark;                 //备注	     
            toolTip1.SetToolTip(labRemark, Resource.remark);       //备注	     
            lblAdjacentInterval.Text = Resource.AdjacentFrameInterval + "(ms)";//相邻帧间隔（ms）	     
            toolTip1.SetToolTip(lblAdjacentInterval, Resource.AdjacentFrameInterval + "(ms)");//相邻帧间隔（ms）	     

            //右键菜单
            MsgMenuItemDelete.Text = Resource.delete;//删除
            MsgMenuItemClear.Text = Resource.Clear;  //清除
            MsgMenuItemSelect.Text = Resource.select;        //选择
            MsgMenuItemCancel.Text = Resource.cancel;        //取消
            MsgMenuItemSelectAll.Text = Resource.selectAll;      //全选
            MsgMenuItemInvertSelect.Text = Resource.InverseSelection;//反选	     
            MsgMenuItemCopy.Text = Resource.copy;        //复制	     
            MsgMenuItemInsertUp.Text = Resource.InsertUp;       //向上插入	     
            MsgMenuItemInsertDown.Text = Resource.InsertDown;      //向下插入	     
            MsgMenuItemPaste.Text = Resource.paste;    //粘贴	     
            MsgMenuItemNextLine.Text = Resource.PasteNextLine;//下一行开始粘贴	     

            MenuItemDelete.Text = Resource.delete;//删除
            MenuItemClear.Text = Resource.Clear;  //清除
            MenuItemInsertUp.Text = Resource.InsertUp;       //向上插入	     
            MenuItemInsertDown.Text = Resource.InsertDown;      //向下插入
            MenuItemCopy.Text = Resource.copy;        //复制
            MenuItemPaste.Text = Resource.paste;    //粘贴	     
            MenuItemNextLine.Text = Resource.PasteNextLine;//下一行开始粘贴	     

            lblCommBoxType.Text = Resource.CommBoxType;
            toolTip1.SetToolTip(lblCommBoxType, Resource.CommBoxType);           //通讯盒类型

            lblMsgChl.Text = Resource.MsgChl;
            toolTip1.SetToolTip(lblMsgChl, Resource.MsgChl);           //报文通道

            checkBoxCanFdAccelerate.Text = Resource.CanFDAccelerate;
            toolTip1.SetToolTip(checkBoxCanFdAccelerate, Resource.CanFDAccelerate);           //CANFD加速
        }
        #endregion


        #region 信息列表
        /// <summary>
        /// 绘制数据节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSendList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Virtual-mode read. The row index selects the message, and the column index is mapped
            // through DbcView.BinSendMsgCol, so that array must list column kinds in this grid's
            // column order. Requests beyond the list or beyond the array are ignored and the cell
            // shows nothing.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= BinDbcView.ListBinMsgView.Count || e.ColumnIndex >= DbcView.BinSendMsgCol.Length)
            {
                return;
            }
            //获取要对应的行
            var item = BinDbcView.ListBinMsgView[e.RowIndex];

            //将CAN帧信息赋值
            DbcView.ColType Index = DbcView.BinSendMsgCol[e.ColumnIndex];

            switch (Index)
            {
                // The row number is computed from the row as 1-based text and is not stored.
                case DbcView.ColType.ColIndex:
                    OnIndex(e);
                    break;
                case DbcView.ColType.ColCheck:
                    OnCheck(item, e);
                    break;
                default:
                    // Every other column is formatted by DbcView.GetValue from the message.
                    e.Value = DbcView.GetValue(Index, item);
                    break;
            }

            //一次发送
            if (Index == DbcView.ColType.ColFrameSend && item.SendType == 1)
            {
                // The count cell of a message whose SendType is 1 is locked while it is drawn.
                // dataGridViewSendList_CellEnter applies the same lock on entry and also removes
                // it.
                dataGridViewSendList.Rows[e.RowIndex].Cells[colFrameSend.Index].ReadOnly = true;
            }
        }

        private void OnIndex(DataGridViewCellValueEventArgs e)
        {
            // Example: grid row 0 shows "1".
            e.Value = (e.RowIndex + 1).ToString();
        }

        private void OnCheck(BinMsgView MsgViewInfo, DataGridViewCellValueEventArgs e)
        {
            // The check column shows the message's Select flag directly.
            e.Value = MsgViewInfo.Select;
        }

        /// <summary>
        /// Left empty so that conversion errors, such as a combo value missing from its items, are
        /// dropped without the grid's default error dialog.
        /// </summary>
        private void dataGridViewSendList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// 设置数据值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSendList_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Virtual-mode write: the edited value goes straight into the message object. The
                // same bounds as the read side keep a stale index from throwing.
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= BinDbcView.ListBinMsgView.Count || e.ColumnIndex >= DbcView.BinSendMsgCol.Length)
                {
                    return;
                }
                //获取要对应的行
                var item = BinDbcView.ListBinMsgView[e.RowIndex];

                //获取要对应的列
                DbcView.ColType Index = DbcView.BinSendMsgCol[e.ColumnIndex];
                if (Index == DbcView.ColType.ColCheck)
                {
                    // The check column skips SetValue and stores the Select flag. The cast expects
                    // the bool that a check box cell supplies.
                    SetCheck(item, e);
                    return;
                }
                // All other columns are parsed and stored by BinMsgView.SetValue, keyed by the
                // mapped column kind.
                item.SetValue(Index, e.Value);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void SetCheck(BinMsgView item, DataGridViewCellValueEventArgs e)
        {
            if ((bool)e.Value)
            {
                item.Select = true;
                return;
            }
            item.Select = false;
        }

        private void dataGridViewSendList_Scroll(object sender, ScrollEventArgs e)
        {
            // Repainting on scroll makes the newly visible virtual cells fetch their values again.
            dataGridViewSendList.Invalidate();
        }

        /// <summary>
        /// 修改单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSendList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Every edited cell sets _isChanged, but only data columns make the file dirty.
            // Toggling the check column or the index column leaves the title and the save prompt
            // alone. FileChanged runs only while the file is still clean, because bHaveChanged
            // holds the earlier state.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            try
            {
                if (_isLoading == false)
                {
                    bool bHaveChanged = _isFileChanged;
                    _isChanged = true;
                    if (e.ColumnIndex != colCheck.Index && bHaveChanged == false && e.ColumnIndex != colIndex.Index)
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
        /// 获取当前输入值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSendList_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // EditedFormattedValue is the text still in the editor, before it is pushed. Empty
                // input is not checked here; CheckMsg rejects an ID of 0 or empty data when
                // saving.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                string strValue = this.dataGridViewSendList.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();//获取当前输入值  
                if (string.IsNullOrWhiteSpace(strValue))
                {
                    return;
                }
                if (e.ColumnIndex == colMsgName.Index)
                {
                    //英文，汉字，数字，下滑线
                    string Regexstr = "^[一-龥A-Za-z0-9+-+---_]+$";
                    // Uses the same character rule as the column's RegexValue. Cancel keeps the
                    // user in the cell until the text matches.
                    if (!Regex.IsMatch(strValue, Regexstr))
                    {
                        MessageBox.Show(Resource.TheInputFormatIsWrongOnlyChineseLettersNumbersAndUnderscoresCanBeInput);
                        e.Cancel = true;
                        return;
                    }
                }
                else if (e.ColumnIndex == colMsgID.Index)
                {
                    //验证16进制
                    string Regexstr = "^[0-9A-Fa-f]+$";
                    // At most 8 hex digits, so the value fits a uint and the conversion below
                    // cannot overflow. Example: "FFFFFFFF" is 4294967295.
                    if (!Regex.IsMatch(strValue, Regexstr) || strValue.Length > 8)
                    {
                        MessageBox.Show(Resource.OnlyInputHexStr);
                        e.Cancel = true;
                        return;
                    }

                    //EX
                    uint EX = System.Convert.ToUInt32("0x" + strValue, 16);
                    // IDs above 0x7FF (2047) do not fit a standard frame, so a row still marked
                    // standard is switched to extended. Example: "800" is 2048 and flips the frame
                    // type, while "7FF" does not.
                    if (EX > 0x7FF)
                    {
                        //是扩展帧
                        if (BinDbcView.ListBinMsgView[e.RowIndex].FrameType == (byte)DBCExtendType.Standard)
                        {
                            // The change is made in the list, and the cell rectangle is repainted
                            // so the frame type cell fetches the new value.
                            BinDbcView.ListBinMsgView[e.RowIndex].FrameType = (byte)DBCExtendType.Extended;

                            //刷新样式
                            dataGridViewSendList.Invalidate(dataGridViewSendList.GetCellDisplayRectangle(colFrameType.Index, e.RowIndex, false));
                        }
                    }
                }
                else if (e.ColumnIndex == colFrameType.Index)
                {
                    //验证13位是否标准帧
                    uint EX = BinDbcView.ListBinMsgView[e.RowIndex].ID;
                    // Choosing standard for a row whose stored ID is above 0x7FF asks the user.
                    // Yes clamps the ID to 0x7FF and repaints it; No cancels, so the cell stays in
                    // edit.
                    if (strValue.Equals(Resource.StandardFrame) && EX > 0x7FF)
                    {
                        // The prompt shows the ID as the grid displays it when that value exists,
                        // otherwise as hex from the list.
                        string str = EX.ToString("X");
                        if (dataGridViewSendList.Rows[e.RowIndex].Cells[colMsgID.Index].Value != null)
                        {
                            str = dataGridViewSendList.Rows[e.RowIndex].Cells[colMsgID.Index].Value.ToString();
                        }
                        if (MessageBox.Show(string.Format(Resource1.MessageIDInvalid, str),
                            Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            BinDbcView.ListBinMsgView[e.RowIndex].ID = 0x7FF;
                            //刷新样式
                            dataGridViewSendList.Invalidate(dataGridViewSendList.GetCellDisplayRectangle(colMsgID.Index, e.RowIndex, false));
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
                else if (e.ColumnIndex == colFrameSend.Index || e.ColumnIndex == colFrameInterval.Index)
                {
                    // Counts and intervals must parse as uint, 0 to 4294967295. A sign, a decimal
                    // point or a larger number cancels the edit.
                    uint iValue = 0;
                    if (!uint.TryParse(strValue, out iValue))
                    {
                        MessageBox.Show(string.Format(Resource2.InputRange, 0, uint.MaxValue));
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 显示当前message表数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSendList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.RowIndex < BinDbcView.ListBinMsgView.Count)
                {
                    // Switches the right grid to the clicked message. Setting RowCount to 0 first
                    // drops the previous message's rows; the new count then makes the grid fetch
                    // the new rules.
                    BinMsgViewIndex = e.RowIndex;
                    BinMsgViewEdit = BinDbcView.ListBinMsgView[e.RowIndex];

                    dataGridViewAutoAdd.RowCount = 0;
                    dataGridViewAutoAdd.RowCount = BinMsgViewEdit.ListDataAdd.Count;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }


        /// <summary>
        /// Editing controls currently hooked by dataGridViewSendList_EditingControlShowing.
        /// CellEndEdit unhooks and clears each one, so a reused editing control never carries a
        /// handler twice.
        /// </summary>
        LimitTextBox txtBoxCellID;
        LimitTextBox txtBoxCellData;
        ComboBox comboBoxCellType;
        /// <summary>
        /// 此过程在获得下拉菜单焦点时运行 
        /// 动态监测TextBox内的值修改以及对下拉菜单的绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSendList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The grid reuses its editing controls across cells. A handler is therefore added
                // here for the ID cell, the data cell and the frame type combo, and removed in
                // CellEndEdit; without that pairing the same handler would run once for every past
                // edit.
                DataGridViewCell cell = dataGridViewSendList.CurrentCell;
                DataGridViewRow row = dataGridViewSendList.Rows[cell.RowIndex];

                var temp = dataGridViewSendList.CurrentCell as DataGridViewTextBoxCell;
                if (temp != null)
                {
                    //数据控件
                    if (cell.ColumnIndex == colData.Index)
                    {
                        // Data cells are reformatted as hex while the user types.
                        txtBoxCellData = (LimitTextBox)e.Control;
                        txtBoxCellData.TextChanged += new EventHandler(txtData_TextChanged);
                    }
                    else if (cell.ColumnIndex == colMsgID.Index)
                    {
                        // ID cells switch the frame type while the user types, before validation.
                        txtBoxCellID = (LimitTextBox)e.Control;
                        txtBoxCellID.TextChanged += new EventHandler(txtBoxCellID_TextChanged);
                    }
                    return;
                }
                //帧类型
                var tempType = dataGridViewSendList.CurrentCell as DataGridViewComboBoxCell;
                if (tempType != null)
                {
                    if (cell.ColumnIndex == (int)colFrameType.Index)
                    {
                        // Picking standard in the frame type combo clamps a long ID as soon as the
                        // choice is committed.
                        comboBoxCellType = (ComboBox)e.Control;
                        comboBoxCellType.SelectionChangeCommitted += new EventHandler(comboBoxCellType_SelectionChangeCommitted);
                    }
                    return;
                }

            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 当用户结束编辑单元格中的文本后 释放动态绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSendList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Removes the handlers added when editing began, and clears the fields so the next
            // edit starts clean.
            if (txtBoxCellData != null)
            {
                txtBoxCellData.TextChanged -= txtData_TextChanged;
                txtBoxCellData = null;
            }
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

        private void dataGridViewSendList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView.IsCurrentCellDirty)
                {
                    // Commits check box and combo changes as soon as they are made, so
                    // CellValuePushed and CellValueChanged run without the user leaving the cell.
                    dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewSendList_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Locks the send-count cell for one-time sending and unlocks it otherwise, so a
                // row changed away from one-time becomes editable the next time the cell is
                // entered.
                if (e.ColumnIndex == colFrameSend.Index)
                {
                    if (e.RowIndex >= BinDbcView.ListBinMsgView.Count)
                    {
                        return;
                    }
                    //当发送方式为一次发送
                    var item = BinDbcView.ListBinMsgView[e.RowIndex];
                    bool bReadOnly = false;
                    if (item.SendType == (byte)DBCSendType.OneTime)
                    {
                        bReadOnly = true;
                    }
                    //只能修改
                    dataGridViewSendList.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = bReadOnly;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region 信息修改列表
        private void dataGridViewAutoAdd_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Reads the rules of BinMsgViewEdit. Columns map through
                // DbcView.BinSendDataAddCol, which must match this grid's column order.
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= BinMsgViewEdit.ListDataAdd.Count ||
                    e.ColumnIndex >= DbcView.BinSendDataAddCol.Length)
                {
                    return;
                }
                //获取要对应的行
                var item = BinMsgViewEdit.ListDataAdd[e.RowIndex];

                //将CAN帧信息赋值
                DbcView.ColType Index = DbcView.BinSendDataAddCol[e.ColumnIndex];

                if (Index == DbcView.ColType.ColIndex)
                {
                    OnIndex(e);
                    return;
                }
                e.Value = DbcView.GetValue(Index, item);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 设置数据值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewAutoAdd_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= BinMsgViewEdit.ListDataAdd.Count)
                {
                    return;
                }
                //获取要对应的行
                var item = BinMsgViewEdit.ListDataAdd[e.RowIndex];

                //获取要对应的列
                DbcView.ColType Index = DbcView.BinSendDataAddCol[e.ColumnIndex];
                // Writes the rule field in place. An index outside BinSendDataAddCol throws, and
                // the catch logs it.
                item.SetValue(Index, e.Value);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Empty for the same reason as the message grid: combo or conversion errors are dropped
        /// without a dialog.
        /// </summary>
        private void dataGridViewAutoAdd_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dataGridViewAutoAdd_Scroll(object sender, ScrollEventArgs e)
        {
            // Repaints so the newly visible virtual rule cells are fetched again.
            dataGridViewAutoAdd.Invalidate();
        }

        private void dataGridViewAutoAdd_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            try
            {
                // _isFileChanged is set for every column, the index column included. The title is
                // refreshed through FileChanged only when a non-index column changes while the
                // file was still clean.
                if (_isLoading == false)
                {
                    bool bHaveChanged = _isFileChanged;
                    _isFileChanged = true;
                    _isChanged = true;
                    if (e.ColumnIndex != colAddIndex.Index && bHaveChanged == false)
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
        /// 获取当前输入值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewAutoAdd_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                //非空检测，当前值 起始字节 字节长度
                var curRow = dataGridViewAutoAdd.Rows[e.RowIndex];
                // Works on the text still in the editor. The length is therefore changed in the
                // rule object and its cell repainted, instead of going through the grid's current
                // edit.
                string strValue = curRow.Cells[e.ColumnIndex].EditedFormattedValue.ToString(); //获取当前输入值
                if (string.IsNullOrWhiteSpace(strValue))
                {
                    return;
                }

                if (e.ColumnIndex == colAddStart.Index)
                {
                    string strLen = string.Empty;
                    if (curRow.Cells[colAddLen.Index].Value != null)
                    {
                        strLen = curRow.Cells[colAddLen.Index].Value.ToString();
                    }
                    if (!string.IsNullOrWhiteSpace(strLen))
                    {
                        byte addlen = 0;
                        byte.TryParse(strLen, out addlen);

                        byte startindex = 0;
                        byte.TryParse(strValue, out startindex);

                        // The increment rule must fit inside the frame, so the length is cut to
                        // DataAddIndexMax - start. For example, a CAN frame (8 bytes) with start 6
                        // and length 4 gives 10 > 8, so the length becomes 2; a start past the
                        // frame gives 0. A text that fails to parse counts as 0.
                        if (startindex + addlen > DataAddIndexMax)
                        {
                            BinMsgViewEdit.ListDataAdd[e.RowIndex].Len = Math.Max(0, DataAddIndexMax - startindex).ToString();
                            //刷新样式
                            dataGridViewAutoAdd.Invalidate(dataGridViewAutoAdd.GetCellDisplayRectangle(colAddLen.Index, e.RowIndex, false));
                        }
                    }
                }
                // The step and the upper limit must parse as long; anything else, including a
                // fraction, cancels the edit and shows the long range.
                if (e.ColumnIndex == colAddStep.Index || e.ColumnIndex == colAddMax.Index)
                {
                    long iValue = 0;
                    if (!long.TryParse(strValue, out iValue))
                    {
                        MessageBox.Show(string.Format(Resource2.InputRange, long.MinValue, long.MaxValue));
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 此过程在获得下拉菜单焦点时运行 
        /// 动态对下拉菜单进行处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewAutoAdd_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The length combo's list is rebuilt each time it opens, so it offers only lengths
                // that fit after the start byte: 1 up to DataAddIndexMax minus start. Example: CAN
                // with start 5 offers 1 to 3, and CAN FD with start 60 offers 1 to 4. An empty or
                // unparsable start offers 1 to DataAddIndexMax, and a start at or past the end
                // leaves the list empty.
                DataGridViewCell cell = dataGridViewAutoAdd.CurrentCell;
                DataGridViewRow row = dataGridViewAutoAdd.Rows[cell.RowIndex];
                //强制类型转换
                if (dataGridViewAutoAdd.CurrentCell is DataGridViewComboBoxCell)
                {
                    if (cell.ColumnIndex == (int)colAddLen.Index)
                    {
                        ComboBox box = (ComboBox)e.Control; //要绑定的COMBOX
                        //添加旧值
                        string oldStr = box.Text;
                        string strStart = string.Empty;
                        if (row.Cells[colAddStart.Index].Value != null)
                        {
                            strStart = row.Cells[colAddStart.Index].Value.ToString();
                        }

                        //绑定字节长度
                        int itemMin = 1; //大于此值  
                        int itemMax = DataAddIndexMax;//小于等于此值
                        //检查找较大的值
                        if (!string.IsNullOrWhiteSpace(strStart))
                        {
                            byte startindex = 0;
                            byte.TryParse(strStart, out startindex);
                            itemMax = DataAddIndexMax - startindex;
                        }

                        //清除原来的值
                        box.Items.Clear();
                        //绑定数值
                        for (int i = itemMin; i <= itemMax; i++)
                        {
                            box.Items.Add(i.ToString());
                        }

                        // Puts the old text back after the items were cleared, so the displayed
                        // length survives the rebuild.
                        box.Text = oldStr;
                    }
                }
                else
                {
                    if (dataGridViewAutoAdd.CurrentCell is DataGridViewTextBoxCell)
                    {
                        if (cell.ColumnIndex == colAddStart.Index)
                        {
                            // Start cells get a clamp that runs on every keystroke;
                            // dataGridViewAutoAdd_CellEndEdit removes it.
                            txtBoxCellStart = (LimitTextBox)e.Control;
                            txtBoxCellStart.TextChanged += new EventHandler(txtStart_TextChanged);
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 时长 起始 索引
        /// </summary>
        LimitTextBox txtBoxCellStart;
        /// <summary>
        /// 时长 起始 TextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtStart_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This local shadows the field of the same name; it is the editing text box that
                // raised the event.
                LimitTextBox txtBoxCellStart = sender as LimitTextBox;
                if (txtBoxCellStart == null) { return; }
                var col = dataGridViewAutoAdd.CurrentCell.ColumnIndex;
                var rowIndex = dataGridViewAutoAdd.CurrentCell.RowIndex;
                var row = dataGridViewAutoAdd.Rows[rowIndex];
                if (col == colAddStart.Index)
                {
                    string str = txtBoxCellStart.Text;
                    byte startindex = 0;
                    byte.TryParse(str, out startindex);

                    string strLen = string.Empty;
                    if (row.Cells[colAddLen.Index].Value != null)
                    {
                        strLen = row.Cells[colAddLen.Index].Value.ToString();
                    }
                    byte addlen = 0;
                    byte.TryParse(strLen, out addlen);

                    // Applies the same clamp as validation while the user types. Example: CAN FD
                    // with length 8, typing start 60 gives 68 > 64, so the length cell becomes 4.
                    if (startindex + addlen > DataAddIndexMax)
                    {
                        row.Cells[colAddLen.Index].Value = Math.Max(0, DataAddIndexMax - startindex).ToString();
                        //刷新样式
                        dataGridViewAutoAdd.Invalidate(dataGridViewAutoAdd.GetCellDisplayRectangle(colAddLen.Index, rowIndex, false));
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 当用户结束编辑单元格中的文本后 释放动态绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewAutoAdd_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Unhooks the start-cell handler so the reused editing control does not keep clamping
            // in later edits.
            if (txtBoxCellStart != null)
            {
                txtBoxCellStart.TextChanged -= txtStart_TextChanged;
                txtBoxCellStart = null;
            }
        }

        /// <summary>
        /// 大量发送表为空判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewAutoAdd_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Runs when focus leaves the rule grid. An error in the current message's rules
                // (more than 8 rules, an empty start, length or step, or two rules sharing a byte)
                // is shown, and Cancel keeps focus in the grid.
                string str = CheckDataAddInfo(BinMsgViewEdit);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    MessageBox.Show(str);
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion
        #region 右键菜单
        private void MenuStripMsg_Opening(object sender, CancelEventArgs e)
        {
            // MsgSigEdit.MenuStripIsCancel decides from the sender and the edit flag whether the
            // menu opens at all.
            if (MsgSigEdit.MenuStripIsCancel(sender, _enableEdit))
            {
                e.Cancel = true;
                return;
            }
            // Paste items stay disabled until something has been copied; after that
            // Rs485Edit.GetPasteEnabled decides from the grid's state.
            if (dicCopyBinMsg == null || dicCopyBinMsg.Count <= 0)
            {
                MsgMenuItemPaste.Enabled = false;
                MsgMenuItemNextLine.Enabled = false;
            }
            else
            {
                //判断粘贴能否粘贴，采用新建对象然后采用内存拷贝的方式粘贴
                MsgMenuItemPaste.Enabled = Rs485Edit.GetPasteEnabled(dataGridViewSendList);
                MsgMenuItemNextLine.Enabled = MsgMenuItemPaste.Enabled;
            }
        }

        private void MsgMenuItemInsertUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                // Inserts above the current row, or at 0 when there is no current cell. Any row
                // the grid can have passes the count check.
                int row = 0;
                if (dataGridViewSendList != null && dataGridViewSendList.CurrentCell != null)
                {
                    row = dataGridViewSendList.CurrentCell.RowIndex;
                }
                if (BinDbcView.ListBinMsgView.Count >= row)
                {
                    BinDbcView.ListBinMsgView.Insert(row, new BinMsgView(true));

                    // The new message becomes the one edited in the right grid.
                    BinMsgViewEdit = BinDbcView.ListBinMsgView[row];
                    BinMsgViewIndex = row;

                    // A new message gets one rule with start 0, length 1 and step 1, so it passes
                    // the empty-field checks of CheckDataAddInfo without further edits.
                    DataAddView dataInfo = new DataAddView();
                    dataInfo.StartByte = "0";
                    dataInfo.Len = "1";
                    dataInfo.StepLen = "1";
                    BinMsgViewEdit.ListDataAdd.Insert(0, dataInfo);

                    RefreshDataGridView();
                    // After the resize, both grids get a current cell on the new rows, which keeps
                    // the highlighted row and BinMsgViewEdit in step.
                    dataGridViewSendList.CurrentCell = dataGridViewSendList.Rows[row].Cells[0];
                    dataGridViewAutoAdd.CurrentCell = dataGridViewAutoAdd.Rows[0].Cells[0];
                }
                // Marks the file dirty as well as the general change flag.
                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MsgMenuItemInsertDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                int row = 0;
                if (dataGridViewSendList != null && dataGridViewSendList.CurrentCell != null)
                {
                    row = dataGridViewSendList.CurrentCell.RowIndex;
                }
                // Inserts below the current row. An empty list uses row 0 so the insert cannot
                // land past the end. Example: current row 2 of 5 inserts at 3.
                if (BinDbcView.ListBinMsgView.Count == 0)
                {
                    row = 0;
                }
                else
                {
                    row++;
                }

                BinDbcView.ListBinMsgView.Insert(row, new BinMsgView(true));
                BinMsgViewEdit = BinDbcView.ListBinMsgView[row];
                BinMsgViewIndex = row;

                DataAddView dataInfo = new DataAddView();
                dataInfo.StartByte = "0";
                dataInfo.Len = "1";
                dataInfo.StepLen = "1";
                BinMsgViewEdit.ListDataAdd.Insert(0, dataInfo);

                RefreshDataGridView();
                dataGridViewSendList.CurrentCell = dataGridViewSendList.Rows[row].Cells[0];
                dataGridViewAutoAdd.CurrentCell = dataGridViewAutoAdd.Rows[0].Cells[0];

                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MsgMenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                // Asks first; No, or closing the box, keeps every row.
                if (MessageBox.Show(Resource.makeSureDelete, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // Rs485Edit.GetDataGridView resolves the grid from the menu item; when that gives
                // null, the message grid is used.
                var curDataGridView = Rs485Edit.GetDataGridView(sender);
                if (curDataGridView == null)
                {
                    curDataGridView = dataGridViewSendList;
                }
                // Each selected row is removed from the list and from the grid at the same index,
                // which keeps the two aligned.
                foreach (var item in NetCommWnd.GetSelectRow(curDataGridView, false))
                {
                    BinDbcView.ListBinMsgView.RemoveAt(item.Key);
                    curDataGridView.Rows.RemoveAt(item.Key);
                }
                // The current row, if still in range, becomes the edited message. An emptied list
                // falls back to a fresh unlisted view, so the right grid shows no rules.
                int row = 0;
                BinMsgViewIndex = 0;
                if (curDataGridView != null && curDataGridView.CurrentCell != null)
                {
                    row = curDataGridView.CurrentCell.RowIndex;
                }
                if (BinDbcView.ListBinMsgView.Count > row)
                {
                    BinMsgViewIndex = row;
                    BinMsgViewEdit = BinDbcView.ListBinMsgView[row];
                }
                if (BinDbcView.ListBinMsgView.Count == 0)
                {
                    BinMsgViewEdit = new BinMsgView(false);
                }
                RefreshDataGridView();
                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MsgMenuItemSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                var curDataGridView = Rs485Edit.GetDataGridView(sender);
                if (curDataGridView == null)
                {
                    return;
                }
                // Sets Select on the highlighted rows. _isChanged is raised only when a row
                // actually changes, and the file is not made dirty, matching how the check column
                // is treated.
                foreach (var item in NetCommWnd.GetSelectRow(curDataGridView, true))
                {
                    BinMsgView msgInfo = BinDbcView.ListBinMsgView[item.Key];
                    if (msgInfo.Select == false)
                    {
                        _isChanged = true;
                    }
                    msgInfo.Select = true;
                }
                // RefreshEdit updates a check box that is being edited, and Invalidate makes the
                // other rows fetch their values again.
                curDataGridView.RefreshEdit();
                curDataGridView.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MsgMenuItemSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                // Selects every message. _isChanged is raised only if at least one was unselected.
                foreach (var item in BinDbcView.ListBinMsgView)
                {
                    if (item.Select == false)
                    {
                        _isChanged = true;
                    }
                    item.Select = true;
                }
                dataGridViewSendList.RefreshEdit();
                dataGridViewSendList.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MsgMenuItemInvertSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                // Flips every row; _isChanged is set even when the list is empty.
                foreach (var item in BinDbcView.ListBinMsgView)
                {
                    item.Select = !item.Select;
                }
                _isChanged = true;
                dataGridViewSendList.RefreshEdit();
                dataGridViewSendList.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MsgMenuItemCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                var curDataGridView = Rs485Edit.GetDataGridView(sender);
                if (curDataGridView == null)
                {
                    return;
                }
                // Clears Select on the highlighted rows; _isChanged is raised only for rows that
                // were selected.
                foreach (var item in NetCommWnd.GetSelectRow(curDataGridView, true))
                {
                    BinMsgView msgInfo = BinDbcView.ListBinMsgView[item.Key];
                    if (msgInfo.Select == true)
                    {
                        _isChanged = true;
                    }
                    msgInfo.Select = false;
                }
                curDataGridView.RefreshEdit();
                curDataGridView.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MsgMenuItemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                var curDataGridView = Rs485Edit.GetDataGridView(sender);
                if (curDataGridView == null)
                {
                    curDataGridView = dataGridViewSendList;
                }
                // The keys of GetSelectRow are used as row indices into the message list.
                List<int> LIRow = NetCommWnd.GetSelectRow(curDataGridView, true).Keys.ToList();
                if (LIRow.Count <= 0)
                {
                    return;
                }
                dicCopyBinMsg.Clear();
                bool bSelect = true;
                // bSelect records whether the rows run without gaps, in key order. Example: rows
                // 2, 3, 4 give 2 + 3 - 1 = 4, which equals the last key, so the result is true;
                // rows 2 and 4 give 3, so it is false. A single row counts as contiguous.
                if (LIRow.Count > 1)
                {
                    bSelect = LIRow.First() + LIRow.Count - 1 == LIRow.Last() ? true : false;
                }

                dicCopyBinMsg[bSelect] = new List<BinMsgView>();
                foreach (var item in LIRow)
                {
                    // Rows are stored through Clone, and paste clones them again, so one stored
                    // entry is never placed in the list twice.
                    dicCopyBinMsg[bSelect].Add(BinDbcView.ListBinMsgView[item].Clone());
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        private void MsgMenuItemPaste_Click(object sender, EventArgs e)
        {
            if (!_enableEdit)
            {
                return;
            }
            // Pastes from the first highlighted row onward, overwriting rows.
            MessagePaste(dataGridViewSendList, true);
        }

        private void MsgMenuItemNextLine_Click(object sender, EventArgs e)
        {
            if (!_enableEdit)
            {
                return;
            }
            // Pastes from the row after the last highlighted one.
            MessagePaste(dataGridViewSendList, false);
        }

        public void MessagePaste(DataGridView dataGridView, bool bCurrent = true)
        {
            try
            {
                List<int> LIRow = NetCommWnd.GetSelectRow(dataGridView, true).Keys.ToList();
                if (LIRow.Count <= 0 || dicCopyBinMsg == null || dicCopyBinMsg.Count <= 0)
                {
                    return;
                }
                // The start row is the first highlighted row, or one past the last one for the
                // next-line variant. Rows from there are overwritten, and any that run past the
                // end are appended. Example: with 6 messages and 3 copied, pasting at row 5
                // overwrites row 5 and appends rows 6 and 7.
                int indexRow = LIRow.First();
                if (!bCurrent)
                {
                    indexRow = LIRow.Last() + 1;
                }
                int count = dicCopyBinMsg.First().Value.Count;
                int indexEnd = indexRow + count - 1;
                for (int i = indexRow, j = 0; i <= indexEnd; i++, j++)
                {
                    if (BinDbcView.ListBinMsgView.Count > i)
                    {
                        BinDbcView.ListBinMsgView[i] = dicCopyBinMsg.First().Value[j].Clone();
                    }
                    else
                    {
                        BinDbcView.ListBinMsgView.Add(dicCopyBinMsg.First().Value[j].Clone());
                    }
                }
                // The last pasted message becomes the edited one; BinMsgViewIndex keeps its
                // earlier value.
                BinMsgViewEdit = BinDbcView.ListBinMsgView[indexEnd];

                RefreshDataGridView();
                // After the resize, the pasted rows are highlighted and the current cell is placed
                // on the last of them.
                dataGridView.CurrentCell = dataGridView.Rows[indexEnd].Cells[0];
                for (int i = indexRow; i <= indexEnd; i++)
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
        private void MsgMenuItemClear_Click(object sender, EventArgs e)
        {
            // Empties the message list without asking, and resets the edited message to a fresh
            // unlisted view.
            BinDbcView.ListBinMsgView.Clear();
            BinMsgViewEdit = new BinMsgView(false);
            BinMsgViewIndex = 0;

            RefreshDataGridView();

            FileChanged();
            _isChanged = true;
        }

        private void MenuStripDataAdd_Opening(object sender, CancelEventArgs e)
        {
            // The menu does not open when editing is off, or when the right-click lands on the
            // column headers, where no row is the target.
            if (!_enableEdit)
            {
                e.Cancel = true;
                return;
            }
            var contextmenu = sender as ContextMenuStrip;
            if (contextmenu == null)
            {
                return;
            }
            var curDataGridView = contextmenu.SourceControl as DataGridView;

            if (curDataGridView == null)
            {
                return;
            }
            if (curDataGridView.PointToClient(Control.MousePosition).Y < curDataGridView.ColumnHeadersHeight)
            {
                e.Cancel = true;
                return;
            }

            // Paste is enabled as in the message menu, but checked against the grid the menu
            // opened on.
            if (dicCopyDataAdd == null || dicCopyDataAdd.Count <= 0)
            {
                MenuItemPaste.Enabled = false;
                MenuItemNextLine.Enabled = false;
            }
            else
            {
                MenuItemPaste.Enabled = Rs485Edit.GetPasteEnabled(curDataGridView);
                MenuItemNextLine.Enabled = MenuItemPaste.Enabled;
            }
        }

        private void MenuItemInsertUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                // Inserts above the current rule row, or at 0. The new rule gets only the
                // DataAddView defaults, not the start 0, length 1, step 1 given to a new message's
                // first rule.
                int iRow = 0;
                if (dataGridViewAutoAdd != null && dataGridViewAutoAdd.CurrentCell != null)
                {
                    iRow = dataGridViewAutoAdd.CurrentCell.RowIndex;
                }
                if (BinMsgViewEdit.ListDataAdd.Count >= iRow)
                {
                    BinMsgViewEdit.ListDataAdd.Insert(iRow, new DataAddView());

                    // Resetting RowCount to 0 and back makes the grid drop its cached rows and
                    // fetch every rule again, since rows below the insert now show different
                    // rules.
                    dataGridViewAutoAdd.RowCount = 0;
                    dataGridViewAutoAdd.RowCount = BinMsgViewEdit.ListDataAdd.Count;
                    dataGridViewAutoAdd.CurrentCell = dataGridViewAutoAdd.Rows[iRow].Cells[0];
                }
                FileChanged();
                _isChanged = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemInsertDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                int iRow = 0;
                if (dataGridViewAutoAdd != null && dataGridViewAutoAdd.CurrentCell != null)
                {
                    iRow = dataGridViewAutoAdd.CurrentCell.RowIndex;
                }
                // Inserts below the current rule row; an empty rule list uses row 0. Example:
                // current row 1 inserts at 2.
                if (BinMsgViewEdit.ListDataAdd.Count == 0)
                {
                    iRow = 0;
                }
                else
                {
                    iRow++;
                }

                BinMsgViewEdit.ListDataAdd.Insert(iRow, new DataAddView());

                dataGridViewAutoAdd.RowCount = 0;
                dataGridViewAutoAdd.RowCount = BinMsgViewEdit.ListDataAdd.Count;
                dataGridViewAutoAdd.CurrentCell = dataGridViewAutoAdd.Rows[iRow].Cells[0];

                FileChanged();
                _isChanged = true;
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
                if (!_enableEdit)
                {
                    return;
                }
                if (MessageBox.Show(Resource.makeSureDelete, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                var curDataGridView = Rs485Edit.GetDataGridView(sender);
                if (curDataGridView == null)
                {
                    curDataGridView = dataGridViewAutoAdd;
                }
                // Each highlighted rule is removed from the list and the grid at the same index;
                // the grid is then resized from the list so the two agree.
                foreach (var item in NetCommWnd.GetSelectRow(curDataGridView, false))
                {
                    BinMsgViewEdit.ListDataAdd.RemoveAt(item.Key);
                    curDataGridView.Rows.RemoveAt(item.Key);
                }
                curDataGridView.RowCount = 0;
                curDataGridView.RowCount = BinMsgViewEdit.ListDataAdd.Count;
                FileChanged();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                var curDataGridView = Rs485Edit.GetDataGridView(sender);
                if (curDataGridView == null)
                {
                    curDataGridView = dataGridViewAutoAdd;
                }
                // Copies the highlighted rules, flagging whether they are contiguous in the same
                // way as message copy.
                List<int> LIRow = NetCommWnd.GetSelectRow(curDataGridView, true).Keys.ToList();
                if (LIRow.Count <= 0)
                {
                    return;
                }
                dicCopyDataAdd.Clear();
                bool bSelect = true;
                if (LIRow.Count > 1)
                {
                    bSelect = LIRow.First() + LIRow.Count - 1 == LIRow.Last() ? true : false;
                }

                dicCopyDataAdd[bSelect] = new List<DataAddView>();
                foreach (var item in LIRow)
                {
                    dicCopyDataAdd[bSelect].Add(BinMsgViewEdit.ListDataAdd[item].Clone());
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
                {
                    return;
                }
                // The grid comes from the menu item and is passed on as it is.
                var curDataGridView = Rs485Edit.GetDataGridView(sender);

                DataAddPaste(curDataGridView, true);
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

        public void DataAddPaste(DataGridView dataGridView, bool bCurrent = true)
        {
            try
            {
                // Uses the same overwrite-then-append scheme as MessagePaste, applied to the rules
                // of BinMsgViewEdit. The pasted total can go beyond 8 rules; CheckDataAddInfo then
                // reports it.
                List<int> LIRow = NetCommWnd.GetSelectRow(dataGridView, true).Keys.ToList();
                if (LIRow.Count <= 0 || dicCopyDataAdd == null || dicCopyDataAdd.Count <= 0)
                {
                    return;
                }
                int indexRow = LIRow.First();
                if (!bCurrent)
                {
                    indexRow = LIRow.Last() + 1;
                }
                int count = dicCopyDataAdd.First().Value.Count;
                int indexEnd = indexRow + count - 1;
                for (int i = indexRow, j = 0; i <= indexEnd; i++, j++)
                {
                    if (BinMsgViewEdit.ListDataAdd.Count > i)
                    {
                        BinMsgViewEdit.ListDataAdd[i] = dicCopyDataAdd.First().Value[j].Clone();
                    }
                    else
                    {
                        BinMsgViewEdit.ListDataAdd.Add(dicCopyDataAdd.First().Value[j].Clone());
                    }
                }
                // Resizes the rule grid from the list so both appended and overwritten rows are
                // fetched again.
                dataGridView.RowCount = 0;
                dataGridView.RowCount = BinMsgViewEdit.ListDataAdd.Count;
                dataGridView.CurrentCell = dataGridView.Rows[indexEnd].Cells[0];

                for (int i = indexRow; i <= indexEnd; i++)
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

        private void MenuItemClear_Click(object sender, EventArgs e)
        {
            // Removes every rule of the edited message without asking.
            BinMsgViewEdit.ListDataAdd.Clear();
            RefreshDataGridView();

            FileChanged();
        }
        #endregion

        #region 通用操作
        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the save prompt first. A failed or cancelled save stops here and keeps the
                // current data.
                if (!CheckDbcSave())
                {
                    return;
                }
                DBC dbcnew = new DBC();

                // An empty DBC resets the list, the header controls and _Path. _isFileChanged is
                // then cleared so the new blank file is not dirty, while _isChanged still reports
                // the switch.
                InitDataGridView(dbcnew);
                RefreshPackCtrol(dbcnew);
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
                OpenFileDialog open = new OpenFileDialog();
                open.Filter = "*.xml|*.xml";
                // The last used directory is read from BTS.ini and written back after a choice, so
                // later open and save dialogs start there.
                string dir = Common.IniFile.ReadDocuments("BTS.ini", "DefaultDir", "BinData", "", 1024);
                if (!string.IsNullOrWhiteSpace(dir) && System.IO.Directory.Exists(dir))
                {
                    open.InitialDirectory = dir;
                }
                if (open.ShowDialog() == DialogResult.OK)
                {
                    Common.IniFile.WriteDocuments("BTS.ini", "DefaultDir", "BinData", System.IO.Path.GetDirectoryName(open.FileName));
                    DBC dbcTemp = XmlDBC.LoadFile(open.FileName);
                    // Only files whose sendType is Bin are accepted. A failed load and a file of
                    // another type give the same error and leave the current data as it was.
                    if (dbcTemp == null || dbcTemp.sendType != DBC.Type.Bin)
                    {
                        MessageBox.Show(Resource.FailedToLoadCANBinaryFile);
                        return;
                    }
                    InitDataGridView(dbcTemp);
                    // Selects all loaded messages through the menu handler, which does nothing
                    // when editing is off.
                    MsgMenuItemSelectAll_Click(sender, e);

                    // Wraps the header refill so its change events do not mark the freshly opened
                    // file dirty.
                    _isLoading = true;
                    RefreshPackCtrol(dbcTemp);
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
            OnDbcSave(false);
        }

        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnSaveAs_Click(object sender, EventArgs e)
        {
            OnDbcSave(true);
        }

        /// <summary>
        /// 检查BinData是否需要保存
        /// </summary>
        private bool CheckDbcSave()
        {
            // Returns true when the caller may go on: nothing is unsaved, the user declined to
            // save, or the save succeeded. It returns false only when the user chose to save and
            // OnDbcSave failed or was cancelled.
            if (_isFileChanged == false)
            {
                return true;
            }
            if (MessageBox.Show(Resource.CANBinaryFileHasChangedWhetherToSave, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)//dbc发生了改变，是否需要保存
            {
                return OnDbcSave(false);
            }
            return true;
        }

        /// <summary>
        /// 保存DBC
        /// </summary>
        /// <param name="bSaveAs">是否另存为</param>
        public bool OnDbcSave(bool bSaveAs)
        {
            try
            {
                // The dialog is shown for Save As, when there is no path yet, or when the file at
                // the path no longer exists. Cancelling it returns false and leaves the data
                // untouched.
                if (bSaveAs || String.IsNullOrWhiteSpace(_Path) || !System.IO.File.Exists(_Path))
                {
                    SaveFileDialog save = new SaveFileDialog();
                    string dir = Common.IniFile.ReadDocuments("BTS.ini", "DefaultDir",
                        "BinData", "", 1024);
                    if (!string.IsNullOrWhiteSpace(dir) && System.IO.Directory.Exists(dir))
                    {
                        save.InitialDirectory = dir;
                    }

                    save.Filter = "*.xml|*.xml";
                    save.Title = Resource.save;
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        _Path = save.FileName;
                        Common.IniFile.WriteDocuments("BTS.ini", "DefaultDir",
                            "BinData", System.IO.Path.GetDirectoryName(save.FileName));
                    }
                    else
                    {
                        return false;
                    }
                }
                // Pushes any value still held in an editing control into the lists before they are
                // read.
                dataGridViewAutoAdd.EndEdit();
                dataGridViewSendList.EndEdit();
                DBC dbc = new DBC();
                // A fresh DBC is filled from the controls. Validation errors are shown inside
                // CtrolToDbc and make the save return false.
                if (!CtrolToDbc(dbc))
                {
                    return false;
                }
                // The saved file carries a client identification string built from the product
                // version.
                string strSoftVersion = string.Format("BTS Client {0}({1})(R3)", this.ProductVersion.ToString(), "2023.12.19");
                XmlDBC.SaveFile(dbc, strSoftVersion, (int)DBC.Type.Bin);
                // Only after a successful save is the dirty flag cleared and the asterisk removed
                // from the title.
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

        /// <summary>
        /// 将BTS584界面的信息转成DBC
        /// </summary>
        /// <returns>转换失败</returns>
        public bool CtrolToDbc(DBC dbc, bool bOnlySelect = false)
        {
            try
            {
                // Validation runs in a fixed order and stops at the first error: first the
                // messages through CheckMsg, then every message's rules through
                // CheckAllDataAddInfo, then, once the header is copied, dbc.CheckErr. Each error
                // is shown in a message box and makes the method return false.
                string strErr = CheckMsg();
                if (string.IsNullOrWhiteSpace(strErr))
                {
                    strErr = CheckAllDataAddInfo();
                }
                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    MessageBox.Show(strErr);
                    return false;
                }
                // bOnlySelect goes on to BinMsgViewSetDbc; btnOk_Click passes true and saving
                // passes false.
                BinDbcView.BinMsgViewSetDbc(dbc, bOnlySelect);

                uint uValue = 0;
                dbc.DBCFilePath = _Path;
                // uint.TryParse sets uValue to 0 when the text does not parse, so an empty box is
                // stored as 0 rather than the previous field's value. Example: an empty packet
                // interval stores 0.
                uint.TryParse(txtCanID.Text, out uValue);
                dbc.CanID = uValue;
                uint.TryParse(txtPackSend.Text, out uValue);
                dbc.SendNum = uValue;
                uint.TryParse(txtPackInterval.Text, out uValue);
                dbc.Interval = uValue;
                // The combo indexes are cast straight to the enums, so the item order in
                // InitComBox must match the enum order.
                dbc.CycleMode = (DBC.CycleType)comboBoxCycleType.SelectedIndex;

                dbc.PackSend = (DBC.SendMode)comboBoxPackSendType.SelectedIndex;

                dbc.Remark = txtRemark.Text;
                dbc.sendType = DBC.Type.Bin;
                //相邻报文间隔
                uint.TryParse(txtAdjacentInterval.Text, out uValue);
                dbc.AdjacentInterval = uValue;
                //canfd
                dbc.SetCanFd(checkBoxCanFD.Checked, checkBoxCanFdAccelerate.Checked);

                sbyte svalue = 0;
                // The message channel is a signed byte, -128 to 127, the same limits as its text
                // box; empty or unparsable text stores 0.
                sbyte.TryParse(txtMsgChl.Text, out svalue);
                dbc.MsgChl = svalue;
                // The box type is chosen by comparing the combo text with the plain CAN resource
                // string. Any other text, including an empty one, stores the CAN FD box value.
                if (comboBoxCommBoxType.Text.Equals(Resource.CanCommBox))
                {
                    dbc.CommBoxType = (byte)DBC.CommunicationBox.ZlgUsrCAN;
                }
                else
                {
                    dbc.CommBoxType = (byte)DBC.CommunicationBox.ZlgCANFD;
                }
                // Header-level checks run in CheckErr only after every field is set.
                strErr = dbc.CheckErr();

                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    MessageBox.Show(strErr);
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
        /// 校验Message
        /// </summary>
        public string CheckMsg()
        {
            string strErr = string.Empty;
            try
            {
                // Returns an empty string when every message passes. Otherwise it reports the
                // first message with ID 0, and only if none, the first message with empty data,
                // naming the column header and the 1-based row. A zero ID anywhere is reported
                // before empty data on an earlier row. Example: a zero ID on the third message
                // reports row 3.
                int iIndex = BinDbcView.ListBinMsgView.FindIndex(p => p.ID == 0);
                if (iIndex != -1)
                {
                    strErr = string.Format(Resource2.LineIs0, colMsgID.HeaderText, iIndex + 1);
                    return strErr;
                }
                iIndex = BinDbcView.ListBinMsgView.FindIndex(p => string.IsNullOrWhiteSpace(p.strData));
                if (iIndex != -1)
                {
                    strErr = string.Format(Resource2.LineIsEmpty, colData.HeaderText, iIndex + 1);
                    return strErr;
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
        /// 校验自动增加信息
        /// </summary>
        public string CheckAllDataAddInfo()
        {
            string strErr = string.Empty;
            try
            {
                int iIndex = 0;
                // Checks each message's rules in list order and reports the first failing message
                // with its 1-based row and the rule error text.
                foreach (var item in BinDbcView.ListBinMsgView)
                {
                    string strCheck = CheckDataAddInfo(item);
                    if (!string.IsNullOrWhiteSpace(strCheck))
                    {
                        strErr = string.Format(Resource2.MessageListLine, iIndex + 1, strCheck);
                        return strErr;
                    }
                    iIndex++;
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
        /// 校验自动增加信息
        /// </summary>
        public string CheckDataAddInfo(BinMsgView msgView)
        {
            string strErr = string.Empty;
            try
            {
                // Allows at most 8 rules per message. Each rule needs a start, a length and a
                // step, checked in that order. After that, the bytes a rule covers, from
                // GetAddIndex, must not overlap bytes of any earlier rule.
                if (msgView.ListDataAdd.Count > 8)
                {
                    strErr = string.Format(Resource1.DataAddSupportsMax, 8);
                    return strErr;
                }
                // Maps the 1-based row of each rule already checked to its byte list, so an
                // overlap error can name both rows.
                Dictionary<int, List<uint>> dicallindex = new Dictionary<int, List<uint>>();
                for (int i = 0; i < msgView.ListDataAdd.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(msgView.ListDataAdd[i].StartByte))
                    {
                        strErr = string.Format(Resource2.RowOfTheDataIncrementListIsEmpty, i + 1, colAddStart.HeaderText);
                        return strErr;
                    }
                    if (string.IsNullOrWhiteSpace(msgView.ListDataAdd[i].Len))
                    {
                        strErr = string.Format(Resource2.RowOfTheDataIncrementListIsEmpty, i + 1, colAddLen.HeaderText);
                        return strErr;
                    }
                    if (string.IsNullOrWhiteSpace(msgView.ListDataAdd[i].StepLen))
                    {
                        strErr = string.Format(Resource2.RowOfTheDataIncrementListIsEmpty, i + 1, colAddStep.HeaderText);
                        return strErr;
                    }
                    // Example: if GetAddIndex gives 0 and 1 for row 1 and then 1 and 2 for row 2,
                    // the shared 1 reports rows 1 and 2.
                    List<uint> Lindex = msgView.ListDataAdd[i].GetAddIndex();
                    foreach (var item in Lindex)
                    {
                        foreach (var could in dicallindex)
                        {
                            if (could.Value.Contains(item))
                            {
                                strErr = string.Format(Resource2.ThereAreRepeatedIncrementBytesInRowsAndOfTheDataIncrementList, could.Key, i + 1);
                                return strErr;
                            }
                        }
                    }
                    // Stored only after the rule has passed, so a rule is compared only with
                    // earlier ones and never with itself.
                    dicallindex[i + 1] = new List<uint>();
                    dicallindex[i + 1].AddRange(Lindex);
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
        /// checkbox Change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxCanFD_CheckedChanged(object sender, EventArgs e)
        {
            // A user toggle makes the file dirty; toggles made while loading do not.
            if (!_isLoading)
            {
                FileChanged();
            }
            // CAN FD raises the frame to 64 bytes, the start byte limit to 63 and the data input
            // to 256 characters. Plain CAN uses 8 bytes, a limit of 7 and 32 characters.
            if (checkBoxCanFD.Checked)      //添加CanFD支持
            {
                colAddStart.Max = 63;
                DataAddIndexMax = 64;
                colData.MaxInputLength = 64 * 4;
            }
            else
            {
                colAddStart.Max = 7;
                DataAddIndexMax = 8;
                colData.MaxInputLength = 8 * 4;
            }
            // Updates the accelerate box once the limits have changed.
            RefreshCanFD();
        }

        private void RefreshCanFD()
        {
            try
            {
                // Acceleration only applies with CAN FD. It is enabled when CAN FD is checked and
                // editing is allowed, and is unchecked and disabled otherwise.
                if (checkBoxCanFD.Checked)
                {
                    checkBoxCanFdAccelerate.Enabled = _enableEdit;
                }
                else
                {
                    checkBoxCanFdAccelerate.Enabled = false;
                    checkBoxCanFdAccelerate.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void comboBoxCommBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshCommBoxType();
        }

        private void RefreshCommBoxType()
        {
            try
            {
                // Index 0, the plain CAN box, forces CAN FD off and disables the channel box,
                // keeping its text only when it is "0". Other box types enable both, subject to
                // _enableEdit. The tool tip names the chosen box.
                if (comboBoxCommBoxType.SelectedIndex == 0)
                {
                    toolTip1.SetToolTip(comboBoxCommBoxType, Resource.UsrZlgCAN);
                    checkBoxCanFD.Enabled = false;
                    checkBoxCanFD.Checked = false;
                    txtMsgChl.Enabled = false;
                    if (!txtMsgChl.Text.Equals("0"))
                    {
                        txtMsgChl.Text = string.Empty;
                    }
                }
                else
                {
                    toolTip1.SetToolTip(comboBoxCommBoxType, Resource.ZlgBramedorCANFD);
                    checkBoxCanFD.Enabled = _enableEdit;
                    txtMsgChl.Enabled = _enableEdit;
                }
                // Runs last so the accelerate box follows the CAN FD state that was just set.
                RefreshCanFD();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            // Shared by the header text boxes and combos; any change outside loading makes the
            // file dirty.
            if (!_isLoading)
            {
                FileChanged();
            }
        }

        private void txtBoxCellID_TextChanged(object sender, EventArgs e)
        {
            try
            {
                LimitTextBox cbox = sender as LimitTextBox;
                if (cbox == null) { return; }
                string strvalue = cbox.Text;
                uint EX = 0;
                // Live form of the ID check in CellValidating. Text that is empty, longer than 8
                // characters or not hex counts as 0 and changes nothing.
                if (!string.IsNullOrWhiteSpace(strvalue) && strvalue.Length <= 8 && System.Text.RegularExpressions.Regex.IsMatch(strvalue, "^[0-9A-Fa-f]+$"))
                {
                    EX = System.Convert.ToUInt32("0x" + strvalue, 16);
                }
                // As soon as the typed ID exceeds 0x7FF, a row whose frame type cell shows
                // standard is switched to extended. Example: typing "800" switches it once the
                // last digit is entered.
                if (EX > 0x7FF)
                {
                    var rowIndex = dataGridViewSendList.CurrentCell.RowIndex;
                    var row = dataGridViewSendList.Rows[rowIndex];
                    string str = string.Empty;
                    if (row.Cells[colFrameType.Index].Value != null)
                    {
                        str = row.Cells[colFrameType.Index].Value.ToString();
                    }
                    if (str.Equals(Resource.StandardFrame))
                    {
                        BinDbcView.ListBinMsgView[rowIndex].FrameType = (byte)DBCExtendType.Extended;
                        //刷新样式
                        dataGridViewSendList.Invalidate(dataGridViewSendList.GetCellDisplayRectangle(colFrameType.Index, rowIndex, false));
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
                LimitTextBox cbox = sender as LimitTextBox;
                if (cbox == null) { return; }
                // Reformats the hex data with DBCMessage.GetHexEmptyHexStr while keeping the caret
                // in place. The caret moves to the length of the reformatted text before it; when
                // that length is even and non-zero and text follows the caret, it moves 2 further.
                // Example: a formatted prefix of length 4 with text after it puts the caret at 6.
                int iIndex = cbox.SelectionStart;
                string startEmptyHexStr = DBCMessage.GetHexEmptyHexStr(cbox.Text.Substring(0, iIndex));
                string endEmptyHexStr = cbox.Text.Substring(iIndex);
                string newEmptyHexStr = DBCMessage.GetHexEmptyHexStr(cbox.Text);
                iIndex = startEmptyHexStr.Length;
                if ((iIndex > 0) && (iIndex % 2 == 0) && (!string.IsNullOrWhiteSpace(endEmptyHexStr)))
                {
                    iIndex += 2;
                }
                // Setting Text raises this handler again whenever the formatted text differs from
                // the current text.
                cbox.Text = newEmptyHexStr;
                cbox.SelectionStart = iIndex;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void comboBoxCycleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Packet loop hides the per-frame send type, interval and count columns and shows the
            // packet panel; frame loop does the reverse. The check compares text, so it depends on
            // the items added in InitComBox.
            bool bVisible = true;
            if (comboBoxCycleType.Text.Equals(Resource.PacketLoop))
            {
                bVisible = false;
            }
            colSendType.Visible = bVisible;
            colFrameInterval.Visible = bVisible;
            colFrameSend.Visible = bVisible;
            panelPack.Visible = !bVisible;
        }

        private void comboBoxCellType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // When standard is picked in the editing combo, an ID above 0x7FF shown in the row
                // is clamped to 0x7FF at once, without the question asked in CellValidating. The
                // ID is read from the cell text; text that is empty, longer than 8 characters or
                // not hex counts as 0 and is left alone.
                ComboBox cbox = (ComboBox)sender;
                var col = dataGridViewSendList.CurrentCell.ColumnIndex;
                var rowIndex = dataGridViewSendList.CurrentCell.RowIndex;
                var row = dataGridViewSendList.Rows[rowIndex];
                if (col == colFrameType.Index && cbox.Text.Equals(Resource.StandardFrame))
                {
                    string str = string.Empty;
                    if (row.Cells[colMsgID.Index].Value != null)
                    {
                        str = row.Cells[colMsgID.Index].Value.ToString();
                    }
                    uint EX = 0;
                    if (!string.IsNullOrWhiteSpace(str) && str.Length <= 8 && System.Text.RegularExpressions.Regex.IsMatch(str, "^[0-9A-Fa-f]+$"))
                    {
                        EX = System.Convert.ToUInt32("0x" + str, 16);
                    }
                    if (EX > 0x7FF)
                    {
                        BinDbcView.ListBinMsgView[rowIndex].ID = 0x7FF;
                        //刷新样式
                        dataGridViewSendList.Invalidate(dataGridViewSendList.GetCellDisplayRectangle(colMsgID.Index, rowIndex, false));
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public bool btnOk_Click()
        {
            try
            {
                // Builds BinDbc from the selected messages, then applies rules checked only on OK.
                // A CAN interface of 0 is refused when any message is included, the CAN FD box
                // needs a message channel, and CtrlBinData allows at most 10 messages. The first
                // failure is shown and false is returned, with BinDbc still holding the rejected
                // configuration.
                dataGridViewAutoAdd.EndEdit();
                dataGridViewSendList.EndEdit();
                BinDbc = new DBC();
                if (!this.CtrolToDbc(BinDbc, true))
                {
                    return false;
                }

                if (BinDbc.CanID == 0 && BinDbc.messages.Count > 0)
                {
                    string erro = Resource.CanIDNoSet;
                    LogFile.LogHit(erro);
                    MessageBox.Show(erro, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (this.comboBoxCommBoxType.Text.Equals(Resource.CanFDCommBox) && string.IsNullOrWhiteSpace(this.txtMsgChl.Text))
                {
                    MessageBox.Show(Resource.CanFDCommBoxSetMsgChl, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (BinDataShowMode == BinDataWnd.ShowMode.CtrlBinData && BinDbc.messages.Count > 10)
                {
                    MessageBox.Show(Resource.SendMaxCanData, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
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

        private void FileChanged()
        {
            // This is the path through which edits make the file dirty and show the asterisk.
            _isFileChanged = true;
            RefreshTitle();
        }

        private void RefreshTitle()
        {
            try
            {
                // The title is the resource caption, then the path, then a trailing asterisk while
                // unsaved.
                string strTitle = string.Empty;
                if (_isFileChanged)
                {
                    strTitle = string.Format("{0}  {1}*", Resource.SendDbcGeneral, _Path);
                }
                else
                {
                    strTitle = string.Format("{0}  {1}", Resource.SendDbcGeneral, _Path);
                }
                this.Text = strTitle;
                // The title is also handed to a BinDataWnd through its RefreshText delegate,
                // whether that window hosts this form directly or through a BinDataEditItem. The
                // delegate is null-checked each time.
                if (this.ParentForm != null && this.ParentForm is BinDataWnd)
                {
                    CommItemEvent item = new CommItemEvent();
                    item.Title = strTitle;
                    if (((BinDataWnd)this.ParentForm).RefreshText != null)
                    {
                        ((BinDataWnd)this.ParentForm).RefreshText(this, item);
                    }
                }
                if (this.ParentForm != null && this.ParentForm is BinDataEditItem)
                {
                    var BinDataEditItemTemp = this.ParentForm as BinDataEditItem;
                    if (BinDataEditItemTemp.ParentForm != null && BinDataEditItemTemp.ParentForm is BinDataWnd)
                    {
                        CommItemEvent item = new CommItemEvent();
                        item.Title = strTitle;
                        if (((BinDataWnd)BinDataEditItemTemp.ParentForm).RefreshText != null)
                        {
                            ((BinDataWnd)BinDataEditItemTemp.ParentForm).RefreshText(this, item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public void RefreshDataGridView()
        {
            // Resizes both virtual grids from their lists. The reset to 0 first makes the grids
            // drop every cached row, so values are fetched again even when the count has not
            // changed.
            dataGridViewSendList.RowCount = 0;
            dataGridViewSendList.RowCount = BinDbcView.ListBinMsgView.Count;

            dataGridViewAutoAdd.RowCount = 0;
            dataGridViewAutoAdd.RowCount = BinMsgViewEdit.ListDataAdd.Count;
        }

        public void RefreshPackCtrol(DBC dbc)
        {
            try
            {
                // Copies the header fields from a DBC into the controls by index and text. An enum
                // value with no matching combo index throws, leaving the remaining fields unset,
                // and the error is logged.
                comboBoxCycleType.SelectedIndex = (byte)dbc.CycleMode;
                comboBoxPackSendType.SelectedIndex = (byte)dbc.PackSend;

                txtPackSend.Text = dbc.SendNum.ToString();
                txtPackInterval.Text = dbc.Interval.ToString();

                txtRemark.Text = dbc.Remark;
                txtCanID.Text = dbc.CanID.ToString();

                // _Path follows the DBC, so a later Save writes back to the file it came from.
                _Path = dbc.DBCFilePath;

                //相邻报文间隔
                txtAdjacentInterval.Text = dbc.AdjacentInterval.ToString();
                //canfd
                checkBoxCanFD.Checked = dbc.IsCanFD();
                checkBoxCanFdAccelerate.Checked = dbc.CanFdAccelerate();

                txtMsgChl.Text = dbc.MsgChl.ToString();
                if (checkBoxCanFD.Checked)
                {
                    comboBoxCommBoxType.SelectedIndex = (byte)DBC.CommunicationBox.ZlgUsrCAN;
                }
                else
                {
                    comboBoxCommBoxType.SelectedIndex = (byte)dbc.CommBoxType;
                }

                // Applies the enable rules for the chosen box type last, after the CAN FD and
                // channel values are set, so those rules can override them.
                RefreshCommBoxType();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion
    }
}
