namespace Steps
{
    partial class BinDataEdit
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BinDataEdit));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelBinDataEdit = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblAdjacentInterval = new DevComponents.DotNetBar.LabelX();
            this.txtAdjacentInterval = new CommonCtrl.LimitTextBox();
            this.labCanID = new DevComponents.DotNetBar.LabelX();
            this.labCycleType = new DevComponents.DotNetBar.LabelX();
            this.panelPack = new System.Windows.Forms.Panel();
            this.labPackInterval = new DevComponents.DotNetBar.LabelX();
            this.labPackSend = new DevComponents.DotNetBar.LabelX();
            this.labPackSendType = new DevComponents.DotNetBar.LabelX();
            this.comboBoxPackSendType = new System.Windows.Forms.ComboBox();
            this.txtPackSend = new CommonCtrl.LimitTextBox();
            this.txtPackInterval = new CommonCtrl.LimitTextBox();
            this.txtCanID = new CommonCtrl.LimitTextBox();
            this.comboBoxCycleType = new System.Windows.Forms.ComboBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxCanFdAccelerate = new System.Windows.Forms.CheckBox();
            this.txtMsgChl = new CommonCtrl.LimitTextBox();
            this.lblMsgChl = new System.Windows.Forms.Label();
            this.comboBoxCommBoxType = new System.Windows.Forms.ComboBox();
            this.lblCommBoxType = new System.Windows.Forms.Label();
            this.checkBoxCanFD = new System.Windows.Forms.CheckBox();
            this.txtRemark = new CommonCtrl.LimitTextBox();
            this.labRemark = new System.Windows.Forms.Label();
            this.panelMsg = new System.Windows.Forms.Panel();
            this.splitContainerMsg = new System.Windows.Forms.SplitContainer();
            this.dataGridViewSendList = new CommonCtrl.DataGridViewNF();
            this.colIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colMsgName = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colMsgID = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colData = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colFrameType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colSendType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colFrameSend = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colFrameInterval = new CommonCtrl.DataGridViewLimitTextBoxColumn();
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
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.MsgMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MsgMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MsgMenuItemNextLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.MsgMenuItemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewAutoAdd = new CommonCtrl.DataGridViewNF();
            this.colAddIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdd = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colOrder = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colAddStart = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colAddLen = new System.Windows.Forms.DataGridViewComboBoxColumn();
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
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelBinDataEdit.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelPack.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMsg)).BeginInit();
            this.splitContainerMsg.Panel1.SuspendLayout();
            this.splitContainerMsg.Panel2.SuspendLayout();
            this.splitContainerMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSendList)).BeginInit();
            this.MenuStripMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAutoAdd)).BeginInit();
            this.MenuStripDataAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBinDataEdit
            // 
            this.panelBinDataEdit.BackColor = System.Drawing.SystemColors.Window;
            this.panelBinDataEdit.Controls.Add(this.panelTop);
            this.panelBinDataEdit.Controls.Add(this.panelBottom);
            this.panelBinDataEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBinDataEdit.Location = new System.Drawing.Point(0, 0);
            this.panelBinDataEdit.Margin = new System.Windows.Forms.Padding(0);
            this.panelBinDataEdit.Name = "panelBinDataEdit";
            this.panelBinDataEdit.Size = new System.Drawing.Size(1100, 470);
            this.panelBinDataEdit.TabIndex = 72;
            // 
            // panelTop
            // 
            this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTop.BackColor = System.Drawing.SystemColors.Control;
            this.panelTop.Controls.Add(this.lblAdjacentInterval);
            this.panelTop.Controls.Add(this.txtAdjacentInterval);
            this.panelTop.Controls.Add(this.labCanID);
            this.panelTop.Controls.Add(this.labCycleType);
            this.panelTop.Controls.Add(this.panelPack);
            this.panelTop.Controls.Add(this.txtCanID);
            this.panelTop.Controls.Add(this.comboBoxCycleType);
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1100, 36);
            this.panelTop.TabIndex = 84;
            // 
            // lblAdjacentInterval
            // 
            // 
            // 
            // 
            this.lblAdjacentInterval.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdjacentInterval.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblAdjacentInterval.Location = new System.Drawing.Point(336, 2);
            this.lblAdjacentInterval.Name = "lblAdjacentInterval";
            this.lblAdjacentInterval.Size = new System.Drawing.Size(115, 32);
            this.lblAdjacentInterval.TabIndex = 186;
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
            this.txtAdjacentInterval.TabIndex = 185;
            this.txtAdjacentInterval.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtAdjacentInterval.TextEncode")));
            this.txtAdjacentInterval.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtAdjacentInterval.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labCanID
            // 
            // 
            // 
            // 
            this.labCanID.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCanID.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labCanID.Location = new System.Drawing.Point(2, 2);
            this.labCanID.Name = "labCanID";
            this.labCanID.Size = new System.Drawing.Size(80, 32);
            this.labCanID.TabIndex = 184;
            this.labCanID.Text = "CAN接口";
            this.labCanID.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labCanID.WordWrap = true;
            // 
            // labCycleType
            // 
            // 
            // 
            // 
            this.labCycleType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCycleType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labCycleType.Location = new System.Drawing.Point(137, 2);
            this.labCycleType.Name = "labCycleType";
            this.labCycleType.Size = new System.Drawing.Size(110, 32);
            this.labCycleType.TabIndex = 183;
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
            this.panelPack.TabIndex = 182;
            // 
            // labPackInterval
            // 
            // 
            // 
            // 
            this.labPackInterval.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPackInterval.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labPackInterval.Location = new System.Drawing.Point(376, 1);
            this.labPackInterval.Name = "labPackInterval";
            this.labPackInterval.Size = new System.Drawing.Size(113, 32);
            this.labPackInterval.TabIndex = 183;
            this.labPackInterval.Text = "包间隔(ms)";
            this.labPackInterval.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labPackInterval.WordWrap = true;
            // 
            // labPackSend
            // 
            // 
            // 
            // 
            this.labPackSend.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPackSend.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labPackSend.Location = new System.Drawing.Point(200, 2);
            this.labPackSend.Name = "labPackSend";
            this.labPackSend.Size = new System.Drawing.Size(98, 32);
            this.labPackSend.TabIndex = 182;
            this.labPackSend.Text = "包发送次数";
            this.labPackSend.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labPackSend.WordWrap = true;
            // 
            // labPackSendType
            // 
            // 
            // 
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
            this.txtPackSend.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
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
            this.txtPackInterval.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPackInterval.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtCanID
            // 
            this.txtCanID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCanID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCanID.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCanID.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCanID.Location = new System.Drawing.Point(86, 7);
            this.txtCanID.Max = 8D;
            this.txtCanID.MaxLength = 50;
            this.txtCanID.Min = 0D;
            this.txtCanID.Name = "txtCanID";
            this.txtCanID.Size = new System.Drawing.Size(45, 23);
            this.txtCanID.TabIndex = 83;
            this.txtCanID.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCanID.TextEncode")));
            this.txtCanID.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtCanID.TextChanged += new System.EventHandler(this.txt_TextChanged);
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
            this.comboBoxCycleType.TabIndex = 175;
            this.comboBoxCycleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCycleType_SelectedIndexChanged);
            this.comboBoxCycleType.TextChanged += new System.EventHandler(this.txt_TextChanged);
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
            this.panelBottom.Size = new System.Drawing.Size(1100, 428);
            this.panelBottom.TabIndex = 73;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.checkBoxCanFdAccelerate);
            this.panel1.Controls.Add(this.txtMsgChl);
            this.panel1.Controls.Add(this.lblMsgChl);
            this.panel1.Controls.Add(this.comboBoxCommBoxType);
            this.panel1.Controls.Add(this.lblCommBoxType);
            this.panel1.Controls.Add(this.checkBoxCanFD);
            this.panel1.Controls.Add(this.txtRemark);
            this.panel1.Controls.Add(this.labRemark);
            this.panel1.Location = new System.Drawing.Point(0, 394);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1100, 34);
            this.panel1.TabIndex = 178;
            // 
            // checkBoxCanFdAccelerate
            // 
            this.checkBoxCanFdAccelerate.AutoSize = true;
            this.checkBoxCanFdAccelerate.Location = new System.Drawing.Point(93, 9);
            this.checkBoxCanFdAccelerate.Name = "checkBoxCanFdAccelerate";
            this.checkBoxCanFdAccelerate.Size = new System.Drawing.Size(78, 16);
            this.checkBoxCanFdAccelerate.TabIndex = 188;
            this.checkBoxCanFdAccelerate.Text = "CANFD加速";
            this.checkBoxCanFdAccelerate.UseVisualStyleBackColor = true;
            // 
            // txtMsgChl
            // 
            this.txtMsgChl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtMsgChl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMsgChl.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtMsgChl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtMsgChl.Location = new System.Drawing.Point(490, 6);
            this.txtMsgChl.Max = 127D;
            this.txtMsgChl.MaxLength = 4;
            this.txtMsgChl.Min = -128D;
            this.txtMsgChl.Name = "txtMsgChl";
            this.txtMsgChl.Size = new System.Drawing.Size(49, 23);
            this.txtMsgChl.TabIndex = 186;
            this.txtMsgChl.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtMsgChl.TextEncode")));
            this.txtMsgChl.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            this.txtMsgChl.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblMsgChl
            // 
            this.lblMsgChl.AutoSize = true;
            this.lblMsgChl.Location = new System.Drawing.Point(416, 11);
            this.lblMsgChl.Name = "lblMsgChl";
            this.lblMsgChl.Size = new System.Drawing.Size(53, 12);
            this.lblMsgChl.TabIndex = 187;
            this.lblMsgChl.Text = "报文通道";
            // 
            // comboBoxCommBoxType
            // 
            this.comboBoxCommBoxType.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxCommBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCommBoxType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxCommBoxType.FormattingEnabled = true;
            this.comboBoxCommBoxType.ItemHeight = 12;
            this.comboBoxCommBoxType.Location = new System.Drawing.Point(285, 7);
            this.comboBoxCommBoxType.Name = "comboBoxCommBoxType";
            this.comboBoxCommBoxType.Size = new System.Drawing.Size(88, 20);
            this.comboBoxCommBoxType.TabIndex = 185;
            this.comboBoxCommBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCommBoxType_SelectedIndexChanged);
            // 
            // lblCommBoxType
            // 
            this.lblCommBoxType.AutoSize = true;
            this.lblCommBoxType.Location = new System.Drawing.Point(201, 11);
            this.lblCommBoxType.Name = "lblCommBoxType";
            this.lblCommBoxType.Size = new System.Drawing.Size(65, 12);
            this.lblCommBoxType.TabIndex = 184;
            this.lblCommBoxType.Text = "通讯盒类型";
            // 
            // checkBoxCanFD
            // 
            this.checkBoxCanFD.AutoSize = true;
            this.checkBoxCanFD.Enabled = false;
            this.checkBoxCanFD.Location = new System.Drawing.Point(12, 9);
            this.checkBoxCanFD.Name = "checkBoxCanFD";
            this.checkBoxCanFD.Size = new System.Drawing.Size(54, 16);
            this.checkBoxCanFD.TabIndex = 173;
            this.checkBoxCanFD.Text = "CANFD";
            this.checkBoxCanFD.UseVisualStyleBackColor = true;
            this.checkBoxCanFD.CheckedChanged += new System.EventHandler(this.checkBoxCanFD_CheckedChanged);
            // 
            // txtRemark
            // 
            this.txtRemark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRemark.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtRemark.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtRemark.Location = new System.Drawing.Point(631, 7);
            this.txtRemark.Max = 0D;
            this.txtRemark.MaxLength = 20;
            this.txtRemark.Min = 0D;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.RegexValue = "^[\\u4e00-\\u9fa5A-Za-z0-9+-+---_]+$";
            this.txtRemark.Size = new System.Drawing.Size(412, 23);
            this.txtRemark.TabIndex = 170;
            this.txtRemark.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtRemark.TextEncode")));
            this.txtRemark.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            this.txtRemark.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labRemark
            // 
            this.labRemark.AutoSize = true;
            this.labRemark.Location = new System.Drawing.Point(579, 12);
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
            this.panelMsg.Controls.Add(this.splitContainerMsg);
            this.panelMsg.Location = new System.Drawing.Point(0, 0);
            this.panelMsg.Margin = new System.Windows.Forms.Padding(0);
            this.panelMsg.Name = "panelMsg";
            this.panelMsg.Size = new System.Drawing.Size(1100, 388);
            this.panelMsg.TabIndex = 75;
            // 
            // splitContainerMsg
            // 
            this.splitContainerMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerMsg.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMsg.Name = "splitContainerMsg";
            // 
            // splitContainerMsg.Panel1
            // 
            this.splitContainerMsg.Panel1.Controls.Add(this.dataGridViewSendList);
            this.splitContainerMsg.Panel1MinSize = 200;
            // 
            // splitContainerMsg.Panel2
            // 
            this.splitContainerMsg.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainerMsg.Panel2.Controls.Add(this.dataGridViewAutoAdd);
            this.splitContainerMsg.Panel2MinSize = 200;
            this.splitContainerMsg.Size = new System.Drawing.Size(1099, 388);
            this.splitContainerMsg.SplitterDistance = 678;
            this.splitContainerMsg.TabIndex = 75;
            // 
            // dataGridViewSendList
            // 
            this.dataGridViewSendList.AllowUserToAddRows = false;
            this.dataGridViewSendList.AllowUserToDeleteRows = false;
            this.dataGridViewSendList.AllowUserToResizeRows = false;
            this.dataGridViewSendList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewSendList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSendList.bIntervalColor = false;
            this.dataGridViewSendList.bNeedDisableGray = false;
            this.dataGridViewSendList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewSendList.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSendList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSendList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewSendList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSendList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndex,
            this.colCheck,
            this.colMsgName,
            this.colMsgID,
            this.colData,
            this.colFrameType,
            this.colSendType,
            this.colFrameSend,
            this.colFrameInterval,
            this.colFill});
            this.dataGridViewSendList.ContextMenuStrip = this.MenuStripMsg;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSendList.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewSendList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewSendList.EnableCellValueChanged = true;
            this.dataGridViewSendList.EnableHeadersVisualStyles = false;
            this.dataGridViewSendList.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewSendList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewSendList.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewSendList.Name = "dataGridViewSendList";
            this.dataGridViewSendList.ReDrawHead = false;
            this.dataGridViewSendList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSendList.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewSendList.RowHeadersVisible = false;
            this.dataGridViewSendList.RowHeadersWidth = 20;
            this.dataGridViewSendList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewSendList.RowTemplate.Height = 25;
            this.dataGridViewSendList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSendList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSendList.Size = new System.Drawing.Size(669, 380);
            this.dataGridViewSendList.TabIndex = 2;
            this.dataGridViewSendList.VirtualMode = true;
            this.dataGridViewSendList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSendList_CellClick);
            this.dataGridViewSendList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSendList_CellEndEdit);
            this.dataGridViewSendList.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSendList_CellEnter);
            this.dataGridViewSendList.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewSendList_CellValidating);
            this.dataGridViewSendList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSendList_CellValueChanged);
            this.dataGridViewSendList.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewSendList_CellValueNeeded);
            this.dataGridViewSendList.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewSendList_CellValuePushed);
            this.dataGridViewSendList.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewSendList_CurrentCellDirtyStateChanged);
            this.dataGridViewSendList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewSendList_DataError);
            this.dataGridViewSendList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewSendList_EditingControlShowing);
            this.dataGridViewSendList.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewSendList_Scroll);
            // 
            // colIndex
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colIndex.DefaultCellStyle = dataGridViewCellStyle7;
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
            // 
            // colMsgID
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colMsgID.DefaultCellStyle = dataGridViewCellStyle8;
            this.colMsgID.HeaderText = "ID(Hex)";
            this.colMsgID.Max = 4294967295D;
            this.colMsgID.MaxInputLength = 8;
            this.colMsgID.Min = 0D;
            this.colMsgID.Name = "colMsgID";
            this.colMsgID.RegexValue = "^[0-9A-Fa-f]+$";
            this.colMsgID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colMsgID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMsgID.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            this.colMsgID.Width = 75;
            // 
            // colData
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colData.DefaultCellStyle = dataGridViewCellStyle9;
            this.colData.HeaderText = "数据(Hex)";
            this.colData.Max = 4294967295D;
            this.colData.MaxInputLength = 32;
            this.colData.Min = 0D;
            this.colData.Name = "colData";
            this.colData.RegexValue = "^[0-9A-Fa-f\\s]+$";
            this.colData.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colData.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            this.colData.Width = 200;
            // 
            // colFrameType
            // 
            this.colFrameType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colFrameType.HeaderText = "帧类型";
            this.colFrameType.Name = "colFrameType";
            this.colFrameType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colFrameType.Width = 75;
            // 
            // colSendType
            // 
            this.colSendType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colSendType.HeaderText = "发送方式";
            this.colSendType.Name = "colSendType";
            this.colSendType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSendType.Width = 85;
            // 
            // colFrameSend
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colFrameSend.DefaultCellStyle = dataGridViewCellStyle10;
            this.colFrameSend.HeaderText = "发送次数";
            this.colFrameSend.Max = 4294967295D;
            this.colFrameSend.MaxInputLength = 10;
            this.colFrameSend.Min = 0D;
            this.colFrameSend.Name = "colFrameSend";
            this.colFrameSend.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colFrameSend.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFrameSend.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colFrameSend.Width = 85;
            // 
            // colFrameInterval
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colFrameInterval.DefaultCellStyle = dataGridViewCellStyle11;
            this.colFrameInterval.HeaderText = "间隔(ms)";
            this.colFrameInterval.Max = 4294967295D;
            this.colFrameInterval.Min = 0D;
            this.colFrameInterval.Name = "colFrameInterval";
            this.colFrameInterval.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colFrameInterval.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFrameInterval.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colFrameInterval.Width = 85;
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
            this.toolStripSeparator4,
            this.MsgMenuItemCopy,
            this.MsgMenuItemPaste,
            this.MsgMenuItemNextLine,
            this.toolStripSeparator6,
            this.MsgMenuItemClear});
            this.MenuStripMsg.Name = "contextMenuStrip1";
            this.MenuStripMsg.Size = new System.Drawing.Size(240, 270);
            this.MenuStripMsg.Opening += new System.ComponentModel.CancelEventHandler(this.MenuStripMsg_Opening);
            // 
            // MsgMenuItemInsertUp
            // 
            this.MsgMenuItemInsertUp.Name = "MsgMenuItemInsertUp";
            this.MsgMenuItemInsertUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control)));
            this.MsgMenuItemInsertUp.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemInsertUp.Text = "向上插入";
            this.MsgMenuItemInsertUp.Click += new System.EventHandler(this.MsgMenuItemInsertUp_Click);
            // 
            // MsgMenuItemInsertDown
            // 
            this.MsgMenuItemInsertDown.Name = "MsgMenuItemInsertDown";
            this.MsgMenuItemInsertDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control)));
            this.MsgMenuItemInsertDown.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemInsertDown.Text = "向下插入";
            this.MsgMenuItemInsertDown.Click += new System.EventHandler(this.MsgMenuItemInsertDown_Click);
            // 
            // MsgMenuItemDelete
            // 
            this.MsgMenuItemDelete.Name = "MsgMenuItemDelete";
            this.MsgMenuItemDelete.ShortcutKeyDisplayString = "";
            this.MsgMenuItemDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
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
            this.MsgMenuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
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
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(236, 6);
            // 
            // MsgMenuItemCopy
            // 
            this.MsgMenuItemCopy.Name = "MsgMenuItemCopy";
            this.MsgMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.MsgMenuItemCopy.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemCopy.Text = "复制";
            this.MsgMenuItemCopy.Click += new System.EventHandler(this.MsgMenuItemCopy_Click);
            // 
            // MsgMenuItemPaste
            // 
            this.MsgMenuItemPaste.Name = "MsgMenuItemPaste";
            this.MsgMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.MsgMenuItemPaste.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemPaste.Text = "粘贴";
            this.MsgMenuItemPaste.Click += new System.EventHandler(this.MsgMenuItemPaste_Click);
            // 
            // MsgMenuItemNextLine
            // 
            this.MsgMenuItemNextLine.Name = "MsgMenuItemNextLine";
            this.MsgMenuItemNextLine.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.MsgMenuItemNextLine.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemNextLine.Text = "下一行开始粘贴";
            this.MsgMenuItemNextLine.Click += new System.EventHandler(this.MsgMenuItemNextLine_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(236, 6);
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
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle12.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAutoAdd.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewAutoAdd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAutoAdd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAddIndex,
            this.colAdd,
            this.colOrder,
            this.colAddStart,
            this.colAddLen,
            this.colAddStep,
            this.colAddMax,
            this.colAddFill});
            this.dataGridViewAutoAdd.ContextMenuStrip = this.MenuStripDataAdd;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAutoAdd.DefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewAutoAdd.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewAutoAdd.EnableCellValueChanged = true;
            this.dataGridViewAutoAdd.EnableHeadersVisualStyles = false;
            this.dataGridViewAutoAdd.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewAutoAdd.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewAutoAdd.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewAutoAdd.Name = "dataGridViewAutoAdd";
            this.dataGridViewAutoAdd.ReDrawHead = false;
            this.dataGridViewAutoAdd.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAutoAdd.RowHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewAutoAdd.RowHeadersVisible = false;
            this.dataGridViewAutoAdd.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewAutoAdd.RowTemplate.Height = 25;
            this.dataGridViewAutoAdd.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAutoAdd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAutoAdd.Size = new System.Drawing.Size(408, 380);
            this.dataGridViewAutoAdd.TabIndex = 75;
            this.dataGridViewAutoAdd.VirtualMode = true;
            this.dataGridViewAutoAdd.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAutoAdd_CellEndEdit);
            this.dataGridViewAutoAdd.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewAutoAdd_CellValidating);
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
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colAddIndex.DefaultCellStyle = dataGridViewCellStyle15;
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
            // colAddStart
            // 
            this.colAddStart.HeaderText = "起始字节";
            this.colAddStart.Max = 63D;
            this.colAddStart.MaxInputLength = 10;
            this.colAddStart.Min = 0D;
            this.colAddStart.Name = "colAddStart";
            this.colAddStart.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAddStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAddStart.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colAddStart.Width = 75;
            // 
            // colAddLen
            // 
            this.colAddLen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colAddLen.HeaderText = "字节长度";
            this.colAddLen.Name = "colAddLen";
            this.colAddLen.Width = 75;
            // 
            // colAddStep
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAddStep.DefaultCellStyle = dataGridViewCellStyle16;
            this.colAddStep.HeaderText = "递增步长";
            this.colAddStep.Max = 9.223372036854776E+18D;
            this.colAddStep.MaxInputLength = 20;
            this.colAddStep.Min = -9.223372036854776E+18D;
            this.colAddStep.Name = "colAddStep";
            this.colAddStep.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAddStep.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAddStep.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            this.colAddStep.Width = 75;
            // 
            // colAddMax
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAddMax.DefaultCellStyle = dataGridViewCellStyle17;
            this.colAddMax.HeaderText = "递增上限";
            this.colAddMax.Max = 9.223372036854776E+18D;
            this.colAddMax.MaxInputLength = 20;
            this.colAddMax.Min = -9.223372036854776E+18D;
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
            this.MenuItemInsertUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control)));
            this.MenuItemInsertUp.Size = new System.Drawing.Size(239, 22);
            this.MenuItemInsertUp.Text = "向上插入";
            this.MenuItemInsertUp.Click += new System.EventHandler(this.MenuItemInsertUp_Click);
            // 
            // MenuItemInsertDown
            // 
            this.MenuItemInsertDown.Name = "MenuItemInsertDown";
            this.MenuItemInsertDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control)));
            this.MenuItemInsertDown.Size = new System.Drawing.Size(239, 22);
            this.MenuItemInsertDown.Text = "向下插入";
            this.MenuItemInsertDown.Click += new System.EventHandler(this.MenuItemInsertDown_Click);
            // 
            // MenuItemDelete
            // 
            this.MenuItemDelete.Name = "MenuItemDelete";
            this.MenuItemDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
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
            this.MenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.MenuItemCopy.Size = new System.Drawing.Size(239, 22);
            this.MenuItemCopy.Text = "复制";
            this.MenuItemCopy.Click += new System.EventHandler(this.MenuItemCopy_Click);
            // 
            // MenuItemPaste
            // 
            this.MenuItemPaste.Name = "MenuItemPaste";
            this.MenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.MenuItemPaste.Size = new System.Drawing.Size(239, 22);
            this.MenuItemPaste.Text = "粘贴";
            this.MenuItemPaste.Click += new System.EventHandler(this.MenuItemPaste_Click);
            // 
            // MenuItemNextLine
            // 
            this.MenuItemNextLine.Name = "MenuItemNextLine";
            this.MenuItemNextLine.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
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
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // BinDataEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 470);
            this.Controls.Add(this.panelBinDataEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BinDataEdit";
            this.Text = "BinDataEdit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BinDataEdit_FormClosing);
            this.Load += new System.EventHandler(this.BinDataEdit_Load);
            this.panelBinDataEdit.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelPack.ResumeLayout(false);
            this.panelPack.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelMsg.ResumeLayout(false);
            this.splitContainerMsg.Panel1.ResumeLayout(false);
            this.splitContainerMsg.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMsg)).EndInit();
            this.splitContainerMsg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSendList)).EndInit();
            this.MenuStripMsg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAutoAdd)).EndInit();
            this.MenuStripDataAdd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelBinDataEdit;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelMsg;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.ContextMenuStrip MenuStripMsg;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemClear;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemSelect;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemCancel;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemSelectAll;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemInvertSelect;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemInsertUp;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemInsertDown;
        private CommonCtrl.LimitTextBox txtCanID;
        private System.Windows.Forms.ComboBox comboBoxCycleType;
        private System.Windows.Forms.Label labRemark;
        private CommonCtrl.LimitTextBox txtRemark;
        private CommonCtrl.LimitTextBox txtPackInterval;
        private CommonCtrl.DataGridViewNF dataGridViewSendList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainerMsg;
        private CommonCtrl.DataGridViewNF dataGridViewAutoAdd;
        private System.Windows.Forms.ContextMenuStrip MenuStripDataAdd;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInsertUp;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInsertDown;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem MenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private CommonCtrl.LimitTextBox txtPackSend;
        private System.Windows.Forms.ComboBox comboBoxPackSendType;
        private System.Windows.Forms.Panel panelPack;
        private DevComponents.DotNetBar.LabelX labPackInterval;
        private DevComponents.DotNetBar.LabelX labPackSend;
        private DevComponents.DotNetBar.LabelX labPackSendType;
        private DevComponents.DotNetBar.LabelX labCanID;
        private DevComponents.DotNetBar.LabelX labCycleType;

        private System.Windows.Forms.DataGridViewTextBoxColumn colIndex;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colMsgName;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colMsgID;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colData;
        private System.Windows.Forms.DataGridViewComboBoxColumn colFrameType;
        private System.Windows.Forms.DataGridViewComboBoxColumn colSendType;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colFrameSend;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colFrameInterval;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFill;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemPaste;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemNextLine;
        private System.Windows.Forms.ToolStripMenuItem MenuItemNextLine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private DevComponents.DotNetBar.LabelX lblAdjacentInterval;
        private CommonCtrl.LimitTextBox txtAdjacentInterval;
        private System.Windows.Forms.CheckBox checkBoxCanFD;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddIndex;
        private System.Windows.Forms.DataGridViewComboBoxColumn colAdd;
        private System.Windows.Forms.DataGridViewComboBoxColumn colOrder;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colAddStart;
        private System.Windows.Forms.DataGridViewComboBoxColumn colAddLen;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colAddStep;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colAddMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddFill;
        private CommonCtrl.LimitTextBox txtMsgChl;
        private System.Windows.Forms.Label lblMsgChl;
        private System.Windows.Forms.ComboBox comboBoxCommBoxType;
        private System.Windows.Forms.Label lblCommBoxType;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxCanFdAccelerate;
    }
}
