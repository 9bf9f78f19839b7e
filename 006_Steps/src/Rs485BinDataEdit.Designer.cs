namespace Steps
{
    partial class Rs485BinDataEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Rs485BinDataEdit));
            this.panelRs485BinDataEdit = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtRemark = new CommonCtrl.LimitTextBox();
            this.labRemark = new System.Windows.Forms.Label();
            this.panelMsg = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewMsg = new CommonCtrl.DataGridViewNF();
            this.colIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colMsgName = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colReqData = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colDataType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colInputType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colSendType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colSendNum = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colInterval = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colResHead = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colResTail = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colResLen = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuStripMsg = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MsgMenuItemInsertUp = new System.Windows.Forms.ToolStripMenuItem();
            this.MsgMenuItemInsertDown = new System.Windows.Forms.ToolStripMenuItem();
            this.MsgMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MsgMenuItemSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.MsgMenuItemCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MsgMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MsgMenuItemInvertSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.MsgMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MsgMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MsgMenuItemNextLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.MsgMenuItemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewAutoAdd = new CommonCtrl.DataGridViewNF();
            this.colAddIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdd = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colOrder = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colDataFormat = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colAddStart = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colAddLen = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colAddStep = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colAddMax = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colAddFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuStripDataAdd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemInsertUp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemInsertDown = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemNextLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblAdjacentInterval = new DevComponents.DotNetBar.LabelX();
            this.txtAdjacentInterval = new CommonCtrl.LimitTextBox();
            this.labCycleType = new DevComponents.DotNetBar.LabelX();
            this.panelPack = new System.Windows.Forms.Panel();
            this.labPackInterval = new DevComponents.DotNetBar.LabelX();
            this.labPackSend = new DevComponents.DotNetBar.LabelX();
            this.labPackSendType = new DevComponents.DotNetBar.LabelX();
            this.comboBoxPackSendType = new System.Windows.Forms.ComboBox();
            this.txtPackSend = new CommonCtrl.LimitTextBox();
            this.txtPackInterval = new CommonCtrl.LimitTextBox();
            this.comboBoxCycleType = new System.Windows.Forms.ComboBox();
            this.labRs485BusIndex = new DevComponents.DotNetBar.LabelX();
            this.txtRs485BusIndex = new CommonCtrl.LimitTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelRs485BinDataEdit.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMsg)).BeginInit();
            this.MenuStripMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAutoAdd)).BeginInit();
            this.MenuStripDataAdd.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelPack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRs485BinDataEdit
            // 
            this.panelRs485BinDataEdit.BackColor = System.Drawing.SystemColors.Window;
            this.panelRs485BinDataEdit.Controls.Add(this.panelBottom);
            this.panelRs485BinDataEdit.Controls.Add(this.panelTop);
            this.panelRs485BinDataEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRs485BinDataEdit.Location = new System.Drawing.Point(0, 0);
            this.panelRs485BinDataEdit.Name = "panelRs485BinDataEdit";
            this.panelRs485BinDataEdit.Size = new System.Drawing.Size(1100, 470);
            this.panelRs485BinDataEdit.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottom.BackColor = System.Drawing.SystemColors.Window;
            this.panelBottom.Controls.Add(this.panel1);
            this.panelBottom.Controls.Add(this.panelMsg);
            this.panelBottom.Location = new System.Drawing.Point(0, 42);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.panelBottom.Size = new System.Drawing.Size(1100, 428);
            this.panelBottom.TabIndex = 86;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.txtRemark);
            this.panel1.Controls.Add(this.labRemark);
            this.panel1.Location = new System.Drawing.Point(0, 394);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1100, 34);
            this.panel1.TabIndex = 179;
            // 
            // txtRemark
            // 
            this.txtRemark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRemark.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtRemark.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtRemark.Location = new System.Drawing.Point(167, 7);
            this.txtRemark.Max = 0D;
            this.txtRemark.MaxLength = 20;
            this.txtRemark.Min = 0D;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.RegexValue = "^[\\u4e00-\\u9fa5A-Za-z0-9+-+---_]+$";
            this.txtRemark.Size = new System.Drawing.Size(822, 23);
            this.txtRemark.TabIndex = 170;
            this.txtRemark.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtRemark.TextEncode")));
            this.txtRemark.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            this.txtRemark.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labRemark
            // 
            this.labRemark.AutoSize = true;
            this.labRemark.Location = new System.Drawing.Point(115, 12);
            this.labRemark.Name = "labRemark";
            this.labRemark.Size = new System.Drawing.Size(29, 12);
            this.labRemark.TabIndex = 171;
            this.labRemark.Text = "备注";
            // 
            // panelMsg
            // 
            this.panelMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMsg.Controls.Add(this.splitContainer1);
            this.panelMsg.Location = new System.Drawing.Point(0, 0);
            this.panelMsg.Margin = new System.Windows.Forms.Padding(0);
            this.panelMsg.Name = "panelMsg";
            this.panelMsg.Size = new System.Drawing.Size(1100, 388);
            this.panelMsg.TabIndex = 75;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewMsg);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewAutoAdd);
            this.splitContainer1.Size = new System.Drawing.Size(1100, 388);
            this.splitContainer1.SplitterDistance = 752;
            this.splitContainer1.TabIndex = 77;
            // 
            // dataGridViewMsg
            // 
            this.dataGridViewMsg.AllowUserToAddRows = false;
            this.dataGridViewMsg.AllowUserToDeleteRows = false;
            this.dataGridViewMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewMsg.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewMsg.bIntervalColor = false;
            this.dataGridViewMsg.bNeedDisableGray = false;
            this.dataGridViewMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewMsg.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMsg.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMsg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewMsg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMsg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndex,
            this.colCheck,
            this.colMsgName,
            this.colReqData,
            this.colDataType,
            this.colInputType,
            this.colSendType,
            this.colSendNum,
            this.colInterval,
            this.colResHead,
            this.colResTail,
            this.colResLen,
            this.colFill});
            this.dataGridViewMsg.ContextMenuStrip = this.MenuStripMsg;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMsg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMsg.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewMsg.EnableCellValueChanged = true;
            this.dataGridViewMsg.EnableHeadersVisualStyles = false;
            this.dataGridViewMsg.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewMsg.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewMsg.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewMsg.Name = "dataGridViewMsg";
            this.dataGridViewMsg.ReDrawHead = false;
            this.dataGridViewMsg.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMsg.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewMsg.RowHeadersVisible = false;
            this.dataGridViewMsg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewMsg.RowTemplate.Height = 25;
            this.dataGridViewMsg.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMsg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMsg.Size = new System.Drawing.Size(744, 380);
            this.dataGridViewMsg.TabIndex = 76;
            this.dataGridViewMsg.VirtualMode = true;
            this.dataGridViewMsg.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMsg_CellClick);
            this.dataGridViewMsg.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMsg_CellEndEdit);
            this.dataGridViewMsg.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMsg_CellEnter);
            this.dataGridViewMsg.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMsg_CellValueChanged);
            this.dataGridViewMsg.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewMsg_CellValueNeeded);
            this.dataGridViewMsg.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewMsg_CellValuePushed);
            this.dataGridViewMsg.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewMsg_CurrentCellDirtyStateChanged);
            this.dataGridViewMsg.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewMsg_EditingControlShowing);
            // 
            // colIndex
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colIndex.DefaultCellStyle = dataGridViewCellStyle4;
            this.colIndex.HeaderText = "序号";
            this.colIndex.Name = "colIndex";
            this.colIndex.ReadOnly = true;
            this.colIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colIndex.Width = 50;
            // 
            // colCheck
            // 
            this.colCheck.HeaderText = "选择";
            this.colCheck.Name = "colCheck";
            this.colCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCheck.Width = 50;
            // 
            // colMsgName
            // 
            this.colMsgName.HeaderText = "名称";
            this.colMsgName.Max = 4294967295D;
            this.colMsgName.MaxInputLength = 20;
            this.colMsgName.Min = 0D;
            this.colMsgName.Name = "colMsgName";
            this.colMsgName.RegexValue = "^[\\u4e00-\\u9fa5A-Za-z0-9+-+---_]+$";
            this.colMsgName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colMsgName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMsgName.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            this.colMsgName.Width = 150;
            // 
            // colReqData
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colReqData.DefaultCellStyle = dataGridViewCellStyle5;
            this.colReqData.HeaderText = "请求帧数据(Hex)";
            this.colReqData.Max = 4294967295D;
            this.colReqData.MaxInputLength = 1200;
            this.colReqData.Min = 0D;
            this.colReqData.Name = "colReqData";
            this.colReqData.RegexValue = "^[0-9A-Fa-f\\s]+$";
            this.colReqData.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colReqData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colReqData.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            this.colReqData.Width = 350;
            // 
            // colDataType
            // 
            this.colDataType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colDataType.HeaderText = "数据类型";
            this.colDataType.Name = "colDataType";
            // 
            // colInputType
            // 
            this.colInputType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colInputType.HeaderText = "字符串输入方式";
            this.colInputType.Name = "colInputType";
            // 
            // colSendType
            // 
            this.colSendType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colSendType.HeaderText = "发送方式";
            this.colSendType.Name = "colSendType";
            // 
            // colSendNum
            // 
            this.colSendNum.HeaderText = "发送次数";
            this.colSendNum.Max = 4294967295D;
            this.colSendNum.MaxInputLength = 10;
            this.colSendNum.Min = 0D;
            this.colSendNum.Name = "colSendNum";
            this.colSendNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSendNum.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            // 
            // colInterval
            // 
            this.colInterval.HeaderText = "间隔(ms)";
            this.colInterval.Max = 4294967295D;
            this.colInterval.MaxInputLength = 10;
            this.colInterval.Min = 0D;
            this.colInterval.Name = "colInterval";
            this.colInterval.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colInterval.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colInterval.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            // 
            // colResHead
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colResHead.DefaultCellStyle = dataGridViewCellStyle6;
            this.colResHead.HeaderText = "回应帧头(Hex)";
            this.colResHead.MaxInputLength = 1200;
            this.colResHead.Name = "colResHead";
            this.colResHead.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colResHead.Width = 200;
            // 
            // colResTail
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colResTail.DefaultCellStyle = dataGridViewCellStyle7;
            this.colResTail.HeaderText = "回应帧尾(Hex)";
            this.colResTail.MaxInputLength = 1200;
            this.colResTail.Name = "colResTail";
            this.colResTail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colResTail.Width = 150;
            // 
            // colResLen
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colResLen.DefaultCellStyle = dataGridViewCellStyle8;
            this.colResLen.HeaderText = "回应帧长";
            this.colResLen.Max = 4294967295D;
            this.colResLen.MaxInputLength = 10;
            this.colResLen.Min = 0D;
            this.colResLen.Name = "colResLen";
            this.colResLen.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colResLen.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colResLen.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.colResLen.Width = 120;
            // 
            // colFill
            // 
            this.colFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFill.HeaderText = "";
            this.colFill.Name = "colFill";
            this.colFill.ReadOnly = true;
            // 
            // MenuStripMsg
            // 
            this.MenuStripMsg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MsgMenuItemInsertUp,
            this.MsgMenuItemInsertDown,
            this.MsgMenuItemDelete,
            this.toolStripSeparator2,
            this.MsgMenuItemSelect,
            this.MsgMenuItemCancel,
            this.toolStripSeparator3,
            this.MsgMenuItemSelectAll,
            this.MsgMenuItemInvertSelect,
            this.toolStripSeparator6,
            this.MsgMenuItemCopy,
            this.MsgMenuItemPaste,
            this.MsgMenuItemNextLine,
            this.toolStripSeparator4,
            this.MsgMenuItemClear});
            this.MenuStripMsg.Name = "contextMenuStrip1";
            this.MenuStripMsg.Size = new System.Drawing.Size(240, 270);
            this.MenuStripMsg.Opening += new System.ComponentModel.CancelEventHandler(this.MenuStripMsg_Opening);
            // 
            // MsgMenuItemInsertUp
            // 
            this.MsgMenuItemInsertUp.Name = "MsgMenuItemInsertUp";
            this.MsgMenuItemInsertUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.MsgMenuItemInsertUp.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemInsertUp.Text = "向上插入";
            this.MsgMenuItemInsertUp.Click += new System.EventHandler(this.MsgMenuItemInsertUp_Click);
            // 
            // MsgMenuItemInsertDown
            // 
            this.MsgMenuItemInsertDown.Name = "MsgMenuItemInsertDown";
            this.MsgMenuItemInsertDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.MsgMenuItemInsertDown.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemInsertDown.Text = "向下插入";
            this.MsgMenuItemInsertDown.Click += new System.EventHandler(this.MsgMenuItemInsertDown_Click);
            // 
            // MsgMenuItemDelete
            // 
            this.MsgMenuItemDelete.Name = "MsgMenuItemDelete";
            this.MsgMenuItemDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.MsgMenuItemDelete.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemDelete.Text = "删除";
            this.MsgMenuItemDelete.Click += new System.EventHandler(this.MsgMenuItemDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(236, 6);
            // 
            // MsgMenuItemSelect
            // 
            this.MsgMenuItemSelect.Name = "MsgMenuItemSelect";
            this.MsgMenuItemSelect.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemSelect.Text = "选择";
            this.MsgMenuItemSelect.Click += new System.EventHandler(this.MsgMenuItemSelect_Click);
            // 
            // MsgMenuItemCancel
            // 
            this.MsgMenuItemCancel.Name = "MsgMenuItemCancel";
            this.MsgMenuItemCancel.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemCancel.Text = "取消";
            this.MsgMenuItemCancel.Click += new System.EventHandler(this.MsgMenuItemCancel_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(236, 6);
            // 
            // MsgMenuItemSelectAll
            // 
            this.MsgMenuItemSelectAll.Name = "MsgMenuItemSelectAll";
            this.MsgMenuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.MsgMenuItemSelectAll.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemSelectAll.Text = "全选";
            this.MsgMenuItemSelectAll.Click += new System.EventHandler(this.MsgMenuItemSelectAll_Click);
            // 
            // MsgMenuItemInvertSelect
            // 
            this.MsgMenuItemInvertSelect.Name = "MsgMenuItemInvertSelect";
            this.MsgMenuItemInvertSelect.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemInvertSelect.Text = "反选";
            this.MsgMenuItemInvertSelect.Click += new System.EventHandler(this.MsgMenuItemInvertSelect_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(236, 6);
            // 
            // MsgMenuItemCopy
            // 
            this.MsgMenuItemCopy.Name = "MsgMenuItemCopy";
            this.MsgMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.MsgMenuItemCopy.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemCopy.Text = "复制";
            this.MsgMenuItemCopy.Click += new System.EventHandler(this.MsgMenuItemCopy_Click);
            // 
            // MsgMenuItemPaste
            // 
            this.MsgMenuItemPaste.Name = "MsgMenuItemPaste";
            this.MsgMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.MsgMenuItemPaste.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemPaste.Text = "粘贴";
            this.MsgMenuItemPaste.Click += new System.EventHandler(this.MsgMenuItemPaste_Click);
            // 
            // MsgMenuItemNextLine
            // 
            this.MsgMenuItemNextLine.Name = "MsgMenuItemNextLine";
            this.MsgMenuItemNextLine.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.V)));
            this.MsgMenuItemNextLine.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemNextLine.Text = "下一行开始粘贴";
            this.MsgMenuItemNextLine.Click += new System.EventHandler(this.MsgMenuItemNextLine_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(236, 6);
            // 
            // MsgMenuItemClear
            // 
            this.MsgMenuItemClear.Name = "MsgMenuItemClear";
            this.MsgMenuItemClear.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemClear.Text = "清除";
            this.MsgMenuItemClear.Click += new System.EventHandler(this.MsgMenuItemClear_Click);
            // 
            // dataGridViewAutoAdd
            // 
            this.dataGridViewAutoAdd.AllowUserToAddRows = false;
            this.dataGridViewAutoAdd.AllowUserToDeleteRows = false;
            this.dataGridViewAutoAdd.AllowUserToResizeRows = false;
            this.dataGridViewAutoAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewAutoAdd.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewAutoAdd.bIntervalColor = false;
            this.dataGridViewAutoAdd.bNeedDisableGray = false;
            this.dataGridViewAutoAdd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewAutoAdd.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAutoAdd.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAutoAdd.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewAutoAdd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAutoAdd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAddIndex,
            this.colAdd,
            this.colOrder,
            this.colDataFormat,
            this.colAddStart,
            this.colAddLen,
            this.colAddStep,
            this.colAddMax,
            this.colAddFill});
            this.dataGridViewAutoAdd.ContextMenuStrip = this.MenuStripDataAdd;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAutoAdd.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewAutoAdd.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewAutoAdd.EnableCellValueChanged = true;
            this.dataGridViewAutoAdd.EnableHeadersVisualStyles = false;
            this.dataGridViewAutoAdd.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewAutoAdd.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewAutoAdd.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewAutoAdd.Name = "dataGridViewAutoAdd";
            this.dataGridViewAutoAdd.ReDrawHead = false;
            this.dataGridViewAutoAdd.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAutoAdd.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewAutoAdd.RowHeadersVisible = false;
            this.dataGridViewAutoAdd.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewAutoAdd.RowTemplate.Height = 25;
            this.dataGridViewAutoAdd.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAutoAdd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAutoAdd.Size = new System.Drawing.Size(336, 380);
            this.dataGridViewAutoAdd.TabIndex = 76;
            this.dataGridViewAutoAdd.VirtualMode = true;
            this.dataGridViewAutoAdd.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAutoAdd_CellEndEdit);
            this.dataGridViewAutoAdd.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAutoAdd_CellValueChanged);
            this.dataGridViewAutoAdd.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewAutoAdd_CellValueNeeded);
            this.dataGridViewAutoAdd.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewAutoAdd_CellValuePushed);
            this.dataGridViewAutoAdd.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAutoAdd_DataError);
            this.dataGridViewAutoAdd.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewAutoAdd_EditingControlShowing);
            this.dataGridViewAutoAdd.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewAutoAdd_Scroll);
            this.dataGridViewAutoAdd.Validating += new System.ComponentModel.CancelEventHandler(this.dataGridViewAutoAdd_Validating);
            // 
            // colAddIndex
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colAddIndex.DefaultCellStyle = dataGridViewCellStyle12;
            this.colAddIndex.HeaderText = "序号";
            this.colAddIndex.Name = "colAddIndex";
            this.colAddIndex.ReadOnly = true;
            this.colAddIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAddIndex.Width = 50;
            // 
            // colAdd
            // 
            this.colAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colAdd.HeaderText = "数据递增";
            this.colAdd.Name = "colAdd";
            this.colAdd.Width = 75;
            // 
            // colOrder
            // 
            this.colOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colOrder.HeaderText = "字节顺序";
            this.colOrder.Name = "colOrder";
            this.colOrder.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colOrder.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colOrder.Width = 80;
            // 
            // colDataFormat
            // 
            this.colDataFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colDataFormat.HeaderText = "数据格式";
            this.colDataFormat.Name = "colDataFormat";
            // 
            // colAddStart
            // 
            this.colAddStart.HeaderText = "起始字节";
            this.colAddStart.Max = 65535D;
            this.colAddStart.MaxInputLength = 5;
            this.colAddStart.Min = 0D;
            this.colAddStart.Name = "colAddStart";
            this.colAddStart.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAddStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAddStart.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.colAddStart.Width = 75;
            // 
            // colAddLen
            // 
            this.colAddLen.HeaderText = "字节长度";
            this.colAddLen.Max = 16D;
            this.colAddLen.Min = 0D;
            this.colAddLen.Name = "colAddLen";
            this.colAddLen.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAddLen.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAddLen.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.colAddLen.Width = 75;
            // 
            // colAddStep
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAddStep.DefaultCellStyle = dataGridViewCellStyle13;
            this.colAddStep.HeaderText = "递增步长";
            this.colAddStep.Name = "colAddStep";
            this.colAddStep.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAddStep.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAddStep.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            this.colAddStep.Width = 75;
            // 
            // colAddMax
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAddMax.DefaultCellStyle = dataGridViewCellStyle14;
            this.colAddMax.HeaderText = "递增上限";
            this.colAddMax.Name = "colAddMax";
            this.colAddMax.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAddMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAddMax.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            this.colAddMax.Width = 75;
            // 
            // colAddFill
            // 
            this.colAddFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colAddFill.HeaderText = "";
            this.colAddFill.Name = "colAddFill";
            this.colAddFill.ReadOnly = true;
            this.colAddFill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MenuStripDataAdd
            // 
            this.MenuStripDataAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemInsertUp,
            this.MenuItemInsertDown,
            this.MenuItemDelete,
            this.toolStripSeparator1,
            this.MenuItemCopy,
            this.MenuItemPaste,
            this.MenuItemNextLine,
            this.toolStripSeparator5,
            this.MenuItemClear});
            this.MenuStripDataAdd.Name = "contextMenuStrip1";
            this.MenuStripDataAdd.Size = new System.Drawing.Size(240, 170);
            this.MenuStripDataAdd.Opening += new System.ComponentModel.CancelEventHandler(this.MenuStripDataAdd_Opening);
            // 
            // MenuItemInsertUp
            // 
            this.MenuItemInsertUp.Name = "MenuItemInsertUp";
            this.MenuItemInsertUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.MenuItemInsertUp.Size = new System.Drawing.Size(239, 22);
            this.MenuItemInsertUp.Text = "向上插入";
            this.MenuItemInsertUp.Click += new System.EventHandler(this.MenuItemInsertUp_Click);
            // 
            // MenuItemInsertDown
            // 
            this.MenuItemInsertDown.Name = "MenuItemInsertDown";
            this.MenuItemInsertDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.MenuItemInsertDown.Size = new System.Drawing.Size(239, 22);
            this.MenuItemInsertDown.Text = "向下插入";
            this.MenuItemInsertDown.Click += new System.EventHandler(this.MenuItemInsertDown_Click);
            // 
            // MenuItemDelete
            // 
            this.MenuItemDelete.Name = "MenuItemDelete";
            this.MenuItemDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.MenuItemDelete.Size = new System.Drawing.Size(239, 22);
            this.MenuItemDelete.Text = "删除";
            this.MenuItemDelete.Click += new System.EventHandler(this.MenuItemDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(236, 6);
            // 
            // MenuItemCopy
            // 
            this.MenuItemCopy.Name = "MenuItemCopy";
            this.MenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.MenuItemCopy.Size = new System.Drawing.Size(239, 22);
            this.MenuItemCopy.Text = "复制";
            this.MenuItemCopy.Click += new System.EventHandler(this.MenuItemCopy_Click);
            // 
            // MenuItemPaste
            // 
            this.MenuItemPaste.Name = "MenuItemPaste";
            this.MenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.MenuItemPaste.Size = new System.Drawing.Size(239, 22);
            this.MenuItemPaste.Text = "粘贴";
            this.MenuItemPaste.Click += new System.EventHandler(this.MenuItemPaste_Click);
            // 
            // MenuItemNextLine
            // 
            this.MenuItemNextLine.Name = "MenuItemNextLine";
            this.MenuItemNextLine.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.V)));
            this.MenuItemNextLine.Size = new System.Drawing.Size(239, 22);
            this.MenuItemNextLine.Text = "下一行开始粘贴";
            this.MenuItemNextLine.Click += new System.EventHandler(this.MenuItemNextLine_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(236, 6);
            // 
            // MenuItemClear
            // 
            this.MenuItemClear.Name = "MenuItemClear";
            this.MenuItemClear.Size = new System.Drawing.Size(239, 22);
            this.MenuItemClear.Text = "清除";
            this.MenuItemClear.Click += new System.EventHandler(this.MenuItemClear_Click);
            // 
            // panelTop
            // 
            this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTop.BackColor = System.Drawing.SystemColors.Control;
            this.panelTop.Controls.Add(this.lblAdjacentInterval);
            this.panelTop.Controls.Add(this.txtAdjacentInterval);
            this.panelTop.Controls.Add(this.labCycleType);
            this.panelTop.Controls.Add(this.panelPack);
            this.panelTop.Controls.Add(this.comboBoxCycleType);
            this.panelTop.Controls.Add(this.labRs485BusIndex);
            this.panelTop.Controls.Add(this.txtRs485BusIndex);
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1100, 36);
            this.panelTop.TabIndex = 85;
            // 
            // lblAdjacentInterval
            // 
            this.lblAdjacentInterval.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdjacentInterval.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblAdjacentInterval.Location = new System.Drawing.Point(336, 2);
            this.lblAdjacentInterval.Name = "lblAdjacentInterval";
            this.lblAdjacentInterval.Size = new System.Drawing.Size(115, 32);
            this.lblAdjacentInterval.TabIndex = 190;
            this.lblAdjacentInterval.Text = "相邻帧间隔(ms)";
            this.lblAdjacentInterval.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblAdjacentInterval.WordWrap = true;
            // 
            // txtAdjacentInterval
            // 
            this.txtAdjacentInterval.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtAdjacentInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAdjacentInterval.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtAdjacentInterval.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtAdjacentInterval.Location = new System.Drawing.Point(454, 7);
            this.txtAdjacentInterval.Max = 4294967295D;
            this.txtAdjacentInterval.MaxLength = 10;
            this.txtAdjacentInterval.Min = 0D;
            this.txtAdjacentInterval.Name = "txtAdjacentInterval";
            this.txtAdjacentInterval.Size = new System.Drawing.Size(69, 23);
            this.txtAdjacentInterval.TabIndex = 189;
            this.txtAdjacentInterval.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtAdjacentInterval.TextEncode")));
            this.txtAdjacentInterval.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.txtAdjacentInterval.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labCycleType
            // 
            this.labCycleType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCycleType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labCycleType.Location = new System.Drawing.Point(151, 2);
            this.labCycleType.Name = "labCycleType";
            this.labCycleType.Size = new System.Drawing.Size(96, 32);
            this.labCycleType.TabIndex = 188;
            this.labCycleType.Text = "循环类型";
            this.labCycleType.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labCycleType.WordWrap = true;
            // 
            // panelPack
            // 
            this.panelPack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPack.Controls.Add(this.labPackInterval);
            this.panelPack.Controls.Add(this.labPackSend);
            this.panelPack.Controls.Add(this.labPackSendType);
            this.panelPack.Controls.Add(this.comboBoxPackSendType);
            this.panelPack.Controls.Add(this.txtPackSend);
            this.panelPack.Controls.Add(this.txtPackInterval);
            this.panelPack.Location = new System.Drawing.Point(529, 0);
            this.panelPack.Name = "panelPack";
            this.panelPack.Size = new System.Drawing.Size(571, 36);
            this.panelPack.TabIndex = 187;
            // 
            // labPackInterval
            // 
            this.labPackInterval.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPackInterval.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labPackInterval.Location = new System.Drawing.Point(386, 1);
            this.labPackInterval.Name = "labPackInterval";
            this.labPackInterval.Size = new System.Drawing.Size(103, 32);
            this.labPackInterval.TabIndex = 183;
            this.labPackInterval.Text = "包间隔(ms)";
            this.labPackInterval.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labPackInterval.WordWrap = true;
            // 
            // labPackSend
            // 
            this.labPackSend.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPackSend.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labPackSend.Location = new System.Drawing.Point(198, 2);
            this.labPackSend.Name = "labPackSend";
            this.labPackSend.Size = new System.Drawing.Size(100, 32);
            this.labPackSend.TabIndex = 182;
            this.labPackSend.Text = "包发送次数";
            this.labPackSend.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labPackSend.WordWrap = true;
            // 
            // labPackSendType
            // 
            this.labPackSendType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPackSendType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labPackSendType.Location = new System.Drawing.Point(3, 2);
            this.labPackSendType.Name = "labPackSendType";
            this.labPackSendType.Size = new System.Drawing.Size(96, 32);
            this.labPackSendType.TabIndex = 181;
            this.labPackSendType.Text = "包发送方式";
            this.labPackSendType.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labPackSendType.WordWrap = true;
            // 
            // comboBoxPackSendType
            // 
            this.comboBoxPackSendType.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxPackSendType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPackSendType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxPackSendType.FormattingEnabled = true;
            this.comboBoxPackSendType.ItemHeight = 12;
            this.comboBoxPackSendType.Location = new System.Drawing.Point(102, 7);
            this.comboBoxPackSendType.Name = "comboBoxPackSendType";
            this.comboBoxPackSendType.Size = new System.Drawing.Size(92, 20);
            this.comboBoxPackSendType.TabIndex = 180;
            this.comboBoxPackSendType.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtPackSend
            // 
            this.txtPackSend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPackSend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPackSend.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPackSend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPackSend.Location = new System.Drawing.Point(300, 7);
            this.txtPackSend.Max = 4294967294D;
            this.txtPackSend.MaxLength = 10;
            this.txtPackSend.Min = 0D;
            this.txtPackSend.Name = "txtPackSend";
            this.txtPackSend.Size = new System.Drawing.Size(70, 23);
            this.txtPackSend.TabIndex = 178;
            this.txtPackSend.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPackSend.TextEncode")));
            this.txtPackSend.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.txtPackSend.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtPackInterval
            // 
            this.txtPackInterval.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPackInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPackInterval.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPackInterval.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPackInterval.Location = new System.Drawing.Point(490, 7);
            this.txtPackInterval.Max = 4294967295D;
            this.txtPackInterval.MaxLength = 10;
            this.txtPackInterval.Min = 0D;
            this.txtPackInterval.Name = "txtPackInterval";
            this.txtPackInterval.Size = new System.Drawing.Size(69, 23);
            this.txtPackInterval.TabIndex = 173;
            this.txtPackInterval.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPackInterval.TextEncode")));
            this.txtPackInterval.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.txtPackInterval.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // comboBoxCycleType
            // 
            this.comboBoxCycleType.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxCycleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCycleType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxCycleType.FormattingEnabled = true;
            this.comboBoxCycleType.ItemHeight = 12;
            this.comboBoxCycleType.Location = new System.Drawing.Point(250, 7);
            this.comboBoxCycleType.Name = "comboBoxCycleType";
            this.comboBoxCycleType.Size = new System.Drawing.Size(80, 20);
            this.comboBoxCycleType.TabIndex = 186;
            this.comboBoxCycleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCycleType_SelectedIndexChanged);
            this.comboBoxCycleType.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labRs485BusIndex
            // 
            this.labRs485BusIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labRs485BusIndex.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labRs485BusIndex.Location = new System.Drawing.Point(2, 2);
            this.labRs485BusIndex.Name = "labRs485BusIndex";
            this.labRs485BusIndex.Size = new System.Drawing.Size(93, 32);
            this.labRs485BusIndex.TabIndex = 185;
            this.labRs485BusIndex.Text = "485总线序号";
            this.labRs485BusIndex.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labRs485BusIndex.WordWrap = true;
            // 
            // txtRs485BusIndex
            // 
            this.txtRs485BusIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtRs485BusIndex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRs485BusIndex.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtRs485BusIndex.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtRs485BusIndex.Location = new System.Drawing.Point(100, 7);
            this.txtRs485BusIndex.Max = 8D;
            this.txtRs485BusIndex.MaxLength = 50;
            this.txtRs485BusIndex.Min = 0D;
            this.txtRs485BusIndex.Name = "txtRs485BusIndex";
            this.txtRs485BusIndex.Size = new System.Drawing.Size(45, 23);
            this.txtRs485BusIndex.TabIndex = 83;
            this.txtRs485BusIndex.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtRs485BusIndex.TextEncode")));
            this.txtRs485BusIndex.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.txtRs485BusIndex.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // Rs485BinDataEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 470);
            this.Controls.Add(this.panelRs485BinDataEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Rs485BinDataEdit";
            this.Text = "Rs485BinDataEdit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Rs485BinDataEdit_FormClosing);
            this.Load += new System.EventHandler(this.Rs485BinDataEdit_Load);
            this.panelRs485BinDataEdit.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelMsg.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMsg)).EndInit();
            this.MenuStripMsg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAutoAdd)).EndInit();
            this.MenuStripDataAdd.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelPack.ResumeLayout(false);
            this.panelPack.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelRs485BinDataEdit;
        private System.Windows.Forms.Panel panelTop;
        private CommonCtrl.LimitTextBox txtRs485BusIndex;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelMsg;
        private CommonCtrl.DataGridViewNF dataGridViewMsg;
        private System.Windows.Forms.ContextMenuStrip MenuStripMsg;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemInsertUp;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemInsertDown;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemSelect;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemSelectAll;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemInvertSelect;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemClear;
        private System.Windows.Forms.Panel panel1;
        private CommonCtrl.LimitTextBox txtRemark;
        private System.Windows.Forms.Label labRemark;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemNextLine;
        private DevComponents.DotNetBar.LabelX labRs485BusIndex;
        private DevComponents.DotNetBar.LabelX labCycleType;
        private System.Windows.Forms.Panel panelPack;
        private DevComponents.DotNetBar.LabelX labPackInterval;
        private DevComponents.DotNetBar.LabelX labPackSend;
        private DevComponents.DotNetBar.LabelX labPackSendType;
        private System.Windows.Forms.ComboBox comboBoxPackSendType;
        private CommonCtrl.LimitTextBox txtPackSend;
        private CommonCtrl.LimitTextBox txtPackInterval;
        private System.Windows.Forms.ComboBox comboBoxCycleType;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private CommonCtrl.DataGridViewNF dataGridViewAutoAdd;
        private System.Windows.Forms.ContextMenuStrip MenuStripDataAdd;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInsertUp;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInsertDown;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPaste;
        private System.Windows.Forms.ToolStripMenuItem MenuItemNextLine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem MenuItemClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private DevComponents.DotNetBar.LabelX lblAdjacentInterval;
        private CommonCtrl.LimitTextBox txtAdjacentInterval;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddIndex;
        private System.Windows.Forms.DataGridViewComboBoxColumn colAdd;
        private System.Windows.Forms.DataGridViewComboBoxColumn colOrder;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDataFormat;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colAddStart;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colAddLen;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colAddStep;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colAddMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddFill;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIndex;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colMsgName;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colReqData;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDataType;
        private System.Windows.Forms.DataGridViewComboBoxColumn colInputType;
        private System.Windows.Forms.DataGridViewComboBoxColumn colSendType;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colSendNum;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colInterval;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colResHead;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colResTail;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colResLen;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFill;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
