namespace Steps
{
    partial class Rs485Edit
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Rs485Edit));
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
            this.panelRs485Edit = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.labBaud = new System.Windows.Forms.Label();
            this.comboBoxBaud = new System.Windows.Forms.ComboBox();
            this.lblAdjacentInterval = new DevComponents.DotNetBar.LabelX();
            this.txtAdjacentInterval = new CommonCtrl.LimitTextBox();
            this.txtRs485BusIndex = new CommonCtrl.LimitTextBox();
            this.labRs485BusIndex = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.labDir = new System.Windows.Forms.Label();
            this.txtDir = new CommonCtrl.LimitTextBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelMsgName = new System.Windows.Forms.Panel();
            this.dataGridViewMsg = new CommonCtrl.DataGridViewNF();
            this.colMsgIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMsgName = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colDataType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colMsgFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuStripMsg = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemInsertUp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemInsertDown = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemNextLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MsgMenuItemSetCusVar = new System.Windows.Forms.ToolStripMenuItem();
            this.MsgMenuItemDelCusVar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMsg = new System.Windows.Forms.Panel();
            this.dataGridViewSignal = new CommonCtrl.DataGridViewNF();
            this.colIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colName = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colStart = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colLen = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colOrder = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colDataFormat = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colFactor = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colOffset = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSigned = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuStripSig = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SigMenuItemInsertUp = new System.Windows.Forms.ToolStripMenuItem();
            this.SigMenuItemInsertDown = new System.Windows.Forms.ToolStripMenuItem();
            this.SigMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SigMenuItemSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.SigMenuItemCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.SigMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.SigMenuItemInvertSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.SigMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.SigMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.SigMenuItemNextLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.SigMenuItemSetCusVar = new System.Windows.Forms.ToolStripMenuItem();
            this.SigMenuItemDelCusVar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.SigMenuItemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMsgOther = new System.Windows.Forms.Panel();
            this.comboBoxStringInput = new System.Windows.Forms.ComboBox();
            this.lblStringInputType = new System.Windows.Forms.Label();
            this.txtResLen = new CommonCtrl.LimitTextBox();
            this.labResLen = new System.Windows.Forms.Label();
            this.txtResTail = new CommonCtrl.LimitTextBox();
            this.labResTail = new System.Windows.Forms.Label();
            this.txtResHead = new CommonCtrl.LimitTextBox();
            this.labResHead = new System.Windows.Forms.Label();
            this.txtReqData = new CommonCtrl.LimitTextBox();
            this.labReqData = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblSendRevMode = new DevComponents.DotNetBar.LabelX();
            this.comboBoxSendRevMode = new System.Windows.Forms.ComboBox();
            this.panelRs485Edit.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelMsgName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMsg)).BeginInit();
            this.MenuStripMsg.SuspendLayout();
            this.panelMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSignal)).BeginInit();
            this.MenuStripSig.SuspendLayout();
            this.panelMsgOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRs485Edit
            // 
            this.panelRs485Edit.BackColor = System.Drawing.SystemColors.Window;
            this.panelRs485Edit.Controls.Add(this.panelTop);
            this.panelRs485Edit.Controls.Add(this.panelBottom);
            this.panelRs485Edit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRs485Edit.Location = new System.Drawing.Point(0, 0);
            this.panelRs485Edit.Margin = new System.Windows.Forms.Padding(0);
            this.panelRs485Edit.Name = "panelRs485Edit";
            this.panelRs485Edit.Size = new System.Drawing.Size(993, 470);
            this.panelRs485Edit.TabIndex = 72;
            // 
            // panelTop
            // 
            this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTop.BackColor = System.Drawing.SystemColors.Control;
            this.panelTop.Controls.Add(this.comboBoxSendRevMode);
            this.panelTop.Controls.Add(this.lblSendRevMode);
            this.panelTop.Controls.Add(this.labBaud);
            this.panelTop.Controls.Add(this.comboBoxBaud);
            this.panelTop.Controls.Add(this.lblAdjacentInterval);
            this.panelTop.Controls.Add(this.txtAdjacentInterval);
            this.panelTop.Controls.Add(this.txtRs485BusIndex);
            this.panelTop.Controls.Add(this.labRs485BusIndex);
            this.panelTop.Controls.Add(this.btnOpen);
            this.panelTop.Controls.Add(this.labDir);
            this.panelTop.Controls.Add(this.txtDir);
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(992, 37);
            this.panelTop.TabIndex = 84;
            // 
            // labBaud
            // 
            this.labBaud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labBaud.AutoSize = true;
            this.labBaud.Location = new System.Drawing.Point(840, 13);
            this.labBaud.Name = "labBaud";
            this.labBaud.Size = new System.Drawing.Size(53, 12);
            this.labBaud.TabIndex = 191;
            this.labBaud.Text = "波特率：";
            // 
            // comboBoxBaud
            // 
            this.comboBoxBaud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxBaud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxBaud.FormattingEnabled = true;
            this.comboBoxBaud.Location = new System.Drawing.Point(899, 8);
            this.comboBoxBaud.Name = "comboBoxBaud";
            this.comboBoxBaud.Size = new System.Drawing.Size(82, 20);
            this.comboBoxBaud.TabIndex = 192;
            this.comboBoxBaud.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblAdjacentInterval
            // 
            this.lblAdjacentInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblAdjacentInterval.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdjacentInterval.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblAdjacentInterval.Location = new System.Drawing.Point(498, 2);
            this.lblAdjacentInterval.Name = "lblAdjacentInterval";
            this.lblAdjacentInterval.Size = new System.Drawing.Size(91, 33);
            this.lblAdjacentInterval.TabIndex = 190;
            this.lblAdjacentInterval.Text = "相邻帧间隔(ms)";
            this.lblAdjacentInterval.WordWrap = true;
            // 
            // txtAdjacentInterval
            // 
            this.txtAdjacentInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdjacentInterval.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtAdjacentInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAdjacentInterval.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtAdjacentInterval.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtAdjacentInterval.Location = new System.Drawing.Point(596, 8);
            this.txtAdjacentInterval.Max = 4294967295D;
            this.txtAdjacentInterval.MaxLength = 10;
            this.txtAdjacentInterval.Min = 0D;
            this.txtAdjacentInterval.Name = "txtAdjacentInterval";
            this.txtAdjacentInterval.Size = new System.Drawing.Size(70, 23);
            this.txtAdjacentInterval.TabIndex = 189;
            this.txtAdjacentInterval.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtAdjacentInterval.TextEncode")));
            this.txtAdjacentInterval.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.txtAdjacentInterval.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtRs485BusIndex
            // 
            this.txtRs485BusIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRs485BusIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtRs485BusIndex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRs485BusIndex.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtRs485BusIndex.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtRs485BusIndex.Location = new System.Drawing.Point(432, 8);
            this.txtRs485BusIndex.Max = 8D;
            this.txtRs485BusIndex.MaxLength = 50;
            this.txtRs485BusIndex.Min = 0D;
            this.txtRs485BusIndex.Name = "txtRs485BusIndex";
            this.txtRs485BusIndex.Size = new System.Drawing.Size(45, 23);
            this.txtRs485BusIndex.TabIndex = 85;
            this.txtRs485BusIndex.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtRs485BusIndex.TextEncode")));
            this.txtRs485BusIndex.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.txtRs485BusIndex.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labRs485BusIndex
            // 
            this.labRs485BusIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labRs485BusIndex.AutoSize = true;
            this.labRs485BusIndex.Location = new System.Drawing.Point(347, 13);
            this.labRs485BusIndex.Name = "labRs485BusIndex";
            this.labRs485BusIndex.Size = new System.Drawing.Size(71, 12);
            this.labRs485BusIndex.TabIndex = 84;
            this.labRs485BusIndex.Text = "485总线序号";
            this.labRs485BusIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpen.Location = new System.Drawing.Point(291, 8);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(31, 23);
            this.btnOpen.TabIndex = 82;
            this.btnOpen.Text = "...";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // labDir
            // 
            this.labDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labDir.Location = new System.Drawing.Point(6, 2);
            this.labDir.Name = "labDir";
            this.labDir.Size = new System.Drawing.Size(59, 33);
            this.labDir.TabIndex = 81;
            this.labDir.Text = "目录";
            this.labDir.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDir
            // 
            this.txtDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtDir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDir.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtDir.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtDir.Location = new System.Drawing.Point(69, 8);
            this.txtDir.MaxLength = 65536;
            this.txtDir.Name = "txtDir";
            this.txtDir.ReadOnly = true;
            this.txtDir.Size = new System.Drawing.Size(220, 23);
            this.txtDir.TabIndex = 77;
            this.txtDir.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDir.TextEncode")));
            this.txtDir.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // panelBottom
            // 
            this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottom.BackColor = System.Drawing.SystemColors.Window;
            this.panelBottom.Controls.Add(this.panelMsgName);
            this.panelBottom.Controls.Add(this.panelMsg);
            this.panelBottom.Location = new System.Drawing.Point(0, 42);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.panelBottom.Size = new System.Drawing.Size(993, 425);
            this.panelBottom.TabIndex = 73;
            // 
            // panelMsgName
            // 
            this.panelMsgName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelMsgName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMsgName.Controls.Add(this.dataGridViewMsg);
            this.panelMsgName.Location = new System.Drawing.Point(0, 0);
            this.panelMsgName.Name = "panelMsgName";
            this.panelMsgName.Size = new System.Drawing.Size(330, 425);
            this.panelMsgName.TabIndex = 76;
            // 
            // dataGridViewMsg
            // 
            this.dataGridViewMsg.AllowUserToAddRows = false;
            this.dataGridViewMsg.AllowUserToDeleteRows = false;
            this.dataGridViewMsg.AllowUserToResizeRows = false;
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
            this.colMsgIndex,
            this.colMsgName,
            this.colDataType,
            this.colMsgFill});
            this.dataGridViewMsg.ContextMenuStrip = this.MenuStripMsg;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMsg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMsg.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewMsg.EnableCellValueChanged = true;
            this.dataGridViewMsg.EnableHeadersVisualStyles = false;
            this.dataGridViewMsg.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewMsg.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewMsg.Location = new System.Drawing.Point(0, 0);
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
            this.dataGridViewMsg.RowHeadersWidth = 20;
            this.dataGridViewMsg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewMsg.RowTemplate.Height = 25;
            this.dataGridViewMsg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMsg.Size = new System.Drawing.Size(328, 423);
            this.dataGridViewMsg.TabIndex = 72;
            this.dataGridViewMsg.VirtualMode = true;
            this.dataGridViewMsg.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMsg_CellClick);
            this.dataGridViewMsg.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewMsg_CellValidating);
            this.dataGridViewMsg.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMsg_CellValueChanged);
            this.dataGridViewMsg.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewMsg_CellValueNeeded);
            this.dataGridViewMsg.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewMsg_CellValuePushed);
            this.dataGridViewMsg.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewMsg_DataError);
            this.dataGridViewMsg.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewMsg_EditingControlShowing);
            this.dataGridViewMsg.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewMsg_Scroll);
            // 
            // colMsgIndex
            // 
            this.colMsgIndex.HeaderText = "序号";
            this.colMsgIndex.Name = "colMsgIndex";
            this.colMsgIndex.ReadOnly = true;
            this.colMsgIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMsgIndex.Width = 60;
            // 
            // colMsgName
            // 
            this.colMsgName.HeaderText = "消息";
            this.colMsgName.Name = "colMsgName";
            this.colMsgName.RegexValue = "^[\\u4e00-\\u9fa5A-Za-z0-9+-+---_]+$";
            this.colMsgName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colMsgName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMsgName.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            this.colMsgName.Width = 168;
            // 
            // colDataType
            // 
            this.colDataType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colDataType.HeaderText = "数据类型";
            this.colDataType.Name = "colDataType";
            this.colDataType.Width = 95;
            // 
            // colMsgFill
            // 
            this.colMsgFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colMsgFill.HeaderText = "";
            this.colMsgFill.MinimumWidth = 3;
            this.colMsgFill.Name = "colMsgFill";
            this.colMsgFill.ReadOnly = true;
            // 
            // MenuStripMsg
            // 
            this.MenuStripMsg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemInsertUp,
            this.MenuItemInsertDown,
            this.MenuItemDelete,
            this.toolStripSeparator1,
            this.MenuItemSelect,
            this.MenuItemCancel,
            this.toolStripSeparator9,
            this.MenuItemCopy,
            this.MenuItemPaste,
            this.MenuItemNextLine,
            this.toolStripSeparator2,
            this.MsgMenuItemSetCusVar,
            this.MsgMenuItemDelCusVar,
            this.toolStripSeparator6,
            this.MenuItemClear});
            this.MenuStripMsg.Name = "contextMenuStrip1";
            this.MenuStripMsg.Size = new System.Drawing.Size(240, 270);
            this.MenuStripMsg.Opening += new System.ComponentModel.CancelEventHandler(this.MenuStripMsg_Opening);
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
            // MenuItemSelect
            // 
            this.MenuItemSelect.Name = "MenuItemSelect";
            this.MenuItemSelect.Size = new System.Drawing.Size(239, 22);
            this.MenuItemSelect.Text = "选择";
            this.MenuItemSelect.Click += new System.EventHandler(this.MenuItemSelect_Click);
            // 
            // MenuItemCancel
            // 
            this.MenuItemCancel.Name = "MenuItemCancel";
            this.MenuItemCancel.Size = new System.Drawing.Size(239, 22);
            this.MenuItemCancel.Text = "取消";
            this.MenuItemCancel.Click += new System.EventHandler(this.MenuItemCancel_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(236, 6);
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
            this.MenuItemNextLine.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)));
            this.MenuItemNextLine.Size = new System.Drawing.Size(239, 22);
            this.MenuItemNextLine.Text = "下一行开始粘贴";
            this.MenuItemNextLine.Click += new System.EventHandler(this.MenuItemNextLine_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(236, 6);
            // 
            // MsgMenuItemSetCusVar
            // 
            this.MsgMenuItemSetCusVar.Name = "MsgMenuItemSetCusVar";
            this.MsgMenuItemSetCusVar.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemSetCusVar.Text = "设置自定义变量";
            // 
            // MsgMenuItemDelCusVar
            // 
            this.MsgMenuItemDelCusVar.Name = "MsgMenuItemDelCusVar";
            this.MsgMenuItemDelCusVar.Size = new System.Drawing.Size(239, 22);
            this.MsgMenuItemDelCusVar.Text = "删除自定义变量";
            this.MsgMenuItemDelCusVar.Click += new System.EventHandler(this.MsgMenuItemDelCusVar_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(236, 6);
            // 
            // MenuItemClear
            // 
            this.MenuItemClear.Name = "MenuItemClear";
            this.MenuItemClear.Size = new System.Drawing.Size(239, 22);
            this.MenuItemClear.Text = "清除";
            this.MenuItemClear.Click += new System.EventHandler(this.MenuItemClear_Click);
            // 
            // panelMsg
            // 
            this.panelMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMsg.Controls.Add(this.dataGridViewSignal);
            this.panelMsg.Controls.Add(this.panelMsgOther);
            this.panelMsg.Location = new System.Drawing.Point(335, 0);
            this.panelMsg.Margin = new System.Windows.Forms.Padding(0);
            this.panelMsg.Name = "panelMsg";
            this.panelMsg.Size = new System.Drawing.Size(658, 425);
            this.panelMsg.TabIndex = 75;
            // 
            // dataGridViewSignal
            // 
            this.dataGridViewSignal.AllowUserToAddRows = false;
            this.dataGridViewSignal.AllowUserToDeleteRows = false;
            this.dataGridViewSignal.AllowUserToResizeRows = false;
            this.dataGridViewSignal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewSignal.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSignal.bIntervalColor = false;
            this.dataGridViewSignal.bNeedDisableGray = false;
            this.dataGridViewSignal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewSignal.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSignal.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSignal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewSignal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSignal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndex,
            this.colCheck,
            this.colName,
            this.colStart,
            this.colLen,
            this.colOrder,
            this.colDataFormat,
            this.colFactor,
            this.colOffset,
            this.colUnit,
            this.colSigned,
            this.colGroup,
            this.colFill});
            this.dataGridViewSignal.ContextMenuStrip = this.MenuStripSig;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSignal.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewSignal.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewSignal.EnableCellValueChanged = true;
            this.dataGridViewSignal.EnableHeadersVisualStyles = false;
            this.dataGridViewSignal.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewSignal.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewSignal.Location = new System.Drawing.Point(2, 129);
            this.dataGridViewSignal.Name = "dataGridViewSignal";
            this.dataGridViewSignal.ReDrawHead = false;
            this.dataGridViewSignal.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSignal.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewSignal.RowHeadersVisible = false;
            this.dataGridViewSignal.RowHeadersWidth = 20;
            this.dataGridViewSignal.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewSignal.RowTemplate.Height = 25;
            this.dataGridViewSignal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSignal.Size = new System.Drawing.Size(652, 293);
            this.dataGridViewSignal.TabIndex = 71;
            this.dataGridViewSignal.VirtualMode = true;
            this.dataGridViewSignal.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSignal_CellDoubleClick);
            this.dataGridViewSignal.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSignal_CellEndEdit);
            this.dataGridViewSignal.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewSignal_CellValidating);
            this.dataGridViewSignal.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSignal_CellValueChanged);
            this.dataGridViewSignal.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewSignal_CellValueNeeded);
            this.dataGridViewSignal.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewSignal_CellValuePushed);
            this.dataGridViewSignal.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewSignal_CurrentCellDirtyStateChanged);
            this.dataGridViewSignal.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewSignal_DataError);
            this.dataGridViewSignal.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewSignal_EditingControlShowing);
            this.dataGridViewSignal.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewSignal_Scroll);
            this.dataGridViewSignal.Validating += new System.ComponentModel.CancelEventHandler(this.dataGridViewSignal_Validating);
            // 
            // colIndex
            // 
            this.colIndex.HeaderText = "序号";
            this.colIndex.Name = "colIndex";
            this.colIndex.ReadOnly = true;
            this.colIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colIndex.Width = 60;
            // 
            // colCheck
            // 
            this.colCheck.HeaderText = "选择";
            this.colCheck.Name = "colCheck";
            this.colCheck.Width = 60;
            // 
            // colName
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colName.DefaultCellStyle = dataGridViewCellStyle7;
            this.colName.HeaderText = "名称";
            this.colName.Name = "colName";
            this.colName.RegexValue = "^[\\u4e00-\\u9fa5A-Za-z0-9+-+---_]+$";
            this.colName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colName.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            this.colName.Width = 200;
            // 
            // colStart
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colStart.DefaultCellStyle = dataGridViewCellStyle8;
            this.colStart.HeaderText = "起始";
            this.colStart.Max = 4294967295D;
            this.colStart.MaxInputLength = 10;
            this.colStart.Min = 0D;
            this.colStart.Name = "colStart";
            this.colStart.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colStart.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.colStart.Width = 80;
            // 
            // colLen
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colLen.DefaultCellStyle = dataGridViewCellStyle9;
            this.colLen.HeaderText = "位宽";
            this.colLen.Max = 4294967295D;
            this.colLen.MaxInputLength = 10;
            this.colLen.Min = 0D;
            this.colLen.Name = "colLen";
            this.colLen.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colLen.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLen.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.colLen.Width = 80;
            // 
            // colOrder
            // 
            this.colOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colOrder.HeaderText = "字节顺序";
            this.colOrder.Name = "colOrder";
            this.colOrder.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colOrder.Width = 90;
            // 
            // colDataFormat
            // 
            this.colDataFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colDataFormat.HeaderText = "数据格式";
            this.colDataFormat.Name = "colDataFormat";
            this.colDataFormat.Width = 90;
            // 
            // colFactor
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colFactor.DefaultCellStyle = dataGridViewCellStyle10;
            this.colFactor.HeaderText = "系数";
            this.colFactor.Name = "colFactor";
            this.colFactor.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colFactor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFactor.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colFactor.Width = 80;
            // 
            // colOffset
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colOffset.DefaultCellStyle = dataGridViewCellStyle11;
            this.colOffset.HeaderText = "偏移量";
            this.colOffset.Name = "colOffset";
            this.colOffset.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colOffset.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colOffset.Width = 80;
            // 
            // colUnit
            // 
            this.colUnit.HeaderText = "单位";
            this.colUnit.Name = "colUnit";
            this.colUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnit.Width = 80;
            // 
            // colSigned
            // 
            this.colSigned.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colSigned.HeaderText = "符号";
            this.colSigned.Name = "colSigned";
            this.colSigned.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSigned.Width = 80;
            // 
            // colGroup
            // 
            this.colGroup.HeaderText = "自定义变量";
            this.colGroup.Name = "colGroup";
            this.colGroup.ReadOnly = true;
            this.colGroup.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGroup.Width = 150;
            // 
            // colFill
            // 
            this.colFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFill.HeaderText = "";
            this.colFill.Name = "colFill";
            this.colFill.ReadOnly = true;
            this.colFill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MenuStripSig
            // 
            this.MenuStripSig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SigMenuItemInsertUp,
            this.SigMenuItemInsertDown,
            this.SigMenuItemDelete,
            this.toolStripSeparator3,
            this.SigMenuItemSelect,
            this.SigMenuItemCancel,
            this.toolStripSeparator8,
            this.SigMenuItemSelectAll,
            this.SigMenuItemInvertSelect,
            this.toolStripSeparator4,
            this.SigMenuItemCopy,
            this.SigMenuItemPaste,
            this.SigMenuItemNextLine,
            this.toolStripSeparator5,
            this.SigMenuItemSetCusVar,
            this.SigMenuItemDelCusVar,
            this.toolStripSeparator7,
            this.SigMenuItemClear});
            this.MenuStripSig.Name = "contextMenuStrip1";
            this.MenuStripSig.Size = new System.Drawing.Size(240, 320);
            this.MenuStripSig.Opening += new System.ComponentModel.CancelEventHandler(this.MenuStripSig_Opening);
            // 
            // SigMenuItemInsertUp
            // 
            this.SigMenuItemInsertUp.Name = "SigMenuItemInsertUp";
            this.SigMenuItemInsertUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control)));
            this.SigMenuItemInsertUp.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemInsertUp.Text = "向上插入";
            this.SigMenuItemInsertUp.Click += new System.EventHandler(this.SigMenuItemInsertUp_Click);
            // 
            // SigMenuItemInsertDown
            // 
            this.SigMenuItemInsertDown.Name = "SigMenuItemInsertDown";
            this.SigMenuItemInsertDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control)));
            this.SigMenuItemInsertDown.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemInsertDown.Text = "向下插入";
            this.SigMenuItemInsertDown.Click += new System.EventHandler(this.SigMenuItemInsertDown_Click);
            // 
            // SigMenuItemDelete
            // 
            this.SigMenuItemDelete.Name = "SigMenuItemDelete";
            this.SigMenuItemDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.SigMenuItemDelete.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemDelete.Text = "删除";
            this.SigMenuItemDelete.Click += new System.EventHandler(this.SigMenuItemDelete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(236, 6);
            // 
            // SigMenuItemSelect
            // 
            this.SigMenuItemSelect.Name = "SigMenuItemSelect";
            this.SigMenuItemSelect.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemSelect.Text = "选择";
            this.SigMenuItemSelect.Click += new System.EventHandler(this.SigMenuItemSelect_Click);
            // 
            // SigMenuItemCancel
            // 
            this.SigMenuItemCancel.Name = "SigMenuItemCancel";
            this.SigMenuItemCancel.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemCancel.Text = "取消";
            this.SigMenuItemCancel.Click += new System.EventHandler(this.SigMenuItemCancel_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(236, 6);
            // 
            // SigMenuItemSelectAll
            // 
            this.SigMenuItemSelectAll.Name = "SigMenuItemSelectAll";
            this.SigMenuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)));
            this.SigMenuItemSelectAll.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemSelectAll.Text = "全选";
            this.SigMenuItemSelectAll.Click += new System.EventHandler(this.SigMenuItemSelectAll_Click);
            // 
            // SigMenuItemInvertSelect
            // 
            this.SigMenuItemInvertSelect.Name = "SigMenuItemInvertSelect";
            this.SigMenuItemInvertSelect.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemInvertSelect.Text = "反选";
            this.SigMenuItemInvertSelect.Click += new System.EventHandler(this.SigMenuItemInvertSelect_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(236, 6);
            // 
            // SigMenuItemCopy
            // 
            this.SigMenuItemCopy.Name = "SigMenuItemCopy";
            this.SigMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.SigMenuItemCopy.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemCopy.Text = "复制";
            this.SigMenuItemCopy.Click += new System.EventHandler(this.SigMenuItemCopy_Click);
            // 
            // SigMenuItemPaste
            // 
            this.SigMenuItemPaste.Name = "SigMenuItemPaste";
            this.SigMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.SigMenuItemPaste.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemPaste.Text = "粘贴";
            this.SigMenuItemPaste.Click += new System.EventHandler(this.SigMenuItemPaste_Click);
            // 
            // SigMenuItemNextLine
            // 
            this.SigMenuItemNextLine.Name = "SigMenuItemNextLine";
            this.SigMenuItemNextLine.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)));
            this.SigMenuItemNextLine.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemNextLine.Text = "下一行开始粘贴";
            this.SigMenuItemNextLine.Click += new System.EventHandler(this.SigMenuItemNextLine_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(236, 6);
            // 
            // SigMenuItemSetCusVar
            // 
            this.SigMenuItemSetCusVar.Name = "SigMenuItemSetCusVar";
            this.SigMenuItemSetCusVar.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemSetCusVar.Text = "设置自定义变量";
            // 
            // SigMenuItemDelCusVar
            // 
            this.SigMenuItemDelCusVar.Name = "SigMenuItemDelCusVar";
            this.SigMenuItemDelCusVar.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemDelCusVar.Text = "删除自定义变量";
            this.SigMenuItemDelCusVar.Click += new System.EventHandler(this.SigMenuItemDelCusVar_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(236, 6);
            // 
            // SigMenuItemClear
            // 
            this.SigMenuItemClear.Name = "SigMenuItemClear";
            this.SigMenuItemClear.Size = new System.Drawing.Size(239, 22);
            this.SigMenuItemClear.Text = "清除";
            this.SigMenuItemClear.Click += new System.EventHandler(this.SigMenuItemClear_Click);
            // 
            // panelMsgOther
            // 
            this.panelMsgOther.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMsgOther.BackColor = System.Drawing.SystemColors.Window;
            this.panelMsgOther.Controls.Add(this.comboBoxStringInput);
            this.panelMsgOther.Controls.Add(this.lblStringInputType);
            this.panelMsgOther.Controls.Add(this.txtResLen);
            this.panelMsgOther.Controls.Add(this.labResLen);
            this.panelMsgOther.Controls.Add(this.txtResTail);
            this.panelMsgOther.Controls.Add(this.labResTail);
            this.panelMsgOther.Controls.Add(this.txtResHead);
            this.panelMsgOther.Controls.Add(this.labResHead);
            this.panelMsgOther.Controls.Add(this.txtReqData);
            this.panelMsgOther.Controls.Add(this.labReqData);
            this.panelMsgOther.Location = new System.Drawing.Point(0, 0);
            this.panelMsgOther.Name = "panelMsgOther";
            this.panelMsgOther.Size = new System.Drawing.Size(656, 123);
            this.panelMsgOther.TabIndex = 73;
            // 
            // comboBoxStringInput
            // 
            this.comboBoxStringInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxStringInput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(195)))));
            this.comboBoxStringInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStringInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxStringInput.FormattingEnabled = true;
            this.comboBoxStringInput.Location = new System.Drawing.Point(482, 95);
            this.comboBoxStringInput.Name = "comboBoxStringInput";
            this.comboBoxStringInput.Size = new System.Drawing.Size(153, 20);
            this.comboBoxStringInput.TabIndex = 90;
            this.comboBoxStringInput.SelectedIndexChanged += new System.EventHandler(this.comboBoxStringInput_SelectedIndexChanged);
            // 
            // lblStringInputType
            // 
            this.lblStringInputType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStringInputType.AutoSize = true;
            this.lblStringInputType.Location = new System.Drawing.Point(342, 100);
            this.lblStringInputType.Name = "lblStringInputType";
            this.lblStringInputType.Size = new System.Drawing.Size(89, 12);
            this.lblStringInputType.TabIndex = 89;
            this.lblStringInputType.Text = "字符串输入方式";
            // 
            // txtResLen
            // 
            this.txtResLen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtResLen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtResLen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtResLen.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtResLen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtResLen.Location = new System.Drawing.Point(151, 95);
            this.txtResLen.MaxLength = 65536;
            this.txtResLen.Name = "txtResLen";
            this.txtResLen.Size = new System.Drawing.Size(157, 23);
            this.txtResLen.TabIndex = 89;
            this.txtResLen.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtResLen.TextEncode")));
            this.txtResLen.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.txtResLen.TextChanged += new System.EventHandler(this.txtResLen_TextChanged);
            // 
            // labResLen
            // 
            this.labResLen.AutoSize = true;
            this.labResLen.Location = new System.Drawing.Point(18, 100);
            this.labResLen.Name = "labResLen";
            this.labResLen.Size = new System.Drawing.Size(89, 12);
            this.labResLen.TabIndex = 88;
            this.labResLen.Text = "回应帧长(字节)";
            // 
            // txtResTail
            // 
            this.txtResTail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtResTail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtResTail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtResTail.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtResTail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtResTail.Location = new System.Drawing.Point(151, 65);
            this.txtResTail.MaxLength = 65536;
            this.txtResTail.Name = "txtResTail";
            this.txtResTail.RegexValue = "^[0-9A-Fa-f\\s]+$";
            this.txtResTail.Size = new System.Drawing.Size(483, 23);
            this.txtResTail.TabIndex = 87;
            this.txtResTail.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtResTail.TextEncode")));
            this.txtResTail.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            this.txtResTail.TextChanged += new System.EventHandler(this.txtResTail_TextChanged);
            // 
            // labResTail
            // 
            this.labResTail.AutoSize = true;
            this.labResTail.Location = new System.Drawing.Point(18, 70);
            this.labResTail.Name = "labResTail";
            this.labResTail.Size = new System.Drawing.Size(83, 12);
            this.labResTail.TabIndex = 86;
            this.labResTail.Text = "回应帧尾(Hex)";
            // 
            // txtResHead
            // 
            this.txtResHead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtResHead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtResHead.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtResHead.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtResHead.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtResHead.Location = new System.Drawing.Point(151, 36);
            this.txtResHead.MaxLength = 65536;
            this.txtResHead.Name = "txtResHead";
            this.txtResHead.RegexValue = "^[0-9A-Fa-f\\s]+$";
            this.txtResHead.Size = new System.Drawing.Size(483, 23);
            this.txtResHead.TabIndex = 85;
            this.txtResHead.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtResHead.TextEncode")));
            this.txtResHead.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            this.txtResHead.TextChanged += new System.EventHandler(this.txtResHead_TextChanged);
            // 
            // labResHead
            // 
            this.labResHead.AutoSize = true;
            this.labResHead.Location = new System.Drawing.Point(18, 40);
            this.labResHead.Name = "labResHead";
            this.labResHead.Size = new System.Drawing.Size(83, 12);
            this.labResHead.TabIndex = 84;
            this.labResHead.Text = "回应帧头(Hex)";
            // 
            // txtReqData
            // 
            this.txtReqData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReqData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtReqData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReqData.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtReqData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtReqData.Location = new System.Drawing.Point(151, 7);
            this.txtReqData.MaxLength = 65536;
            this.txtReqData.Name = "txtReqData";
            this.txtReqData.RegexValue = "^[0-9A-Fa-f\\s]+$";
            this.txtReqData.Size = new System.Drawing.Size(483, 23);
            this.txtReqData.TabIndex = 83;
            this.txtReqData.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtReqData.TextEncode")));
            this.txtReqData.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            this.txtReqData.TextChanged += new System.EventHandler(this.txtReqData_TextChanged);
            // 
            // labReqData
            // 
            this.labReqData.AutoSize = true;
            this.labReqData.Location = new System.Drawing.Point(18, 10);
            this.labReqData.Name = "labReqData";
            this.labReqData.Size = new System.Drawing.Size(95, 12);
            this.labReqData.TabIndex = 82;
            this.labReqData.Text = "请求帧数据(Hex)";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // lblSendRevMode
            // 
            this.lblSendRevMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblSendRevMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSendRevMode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblSendRevMode.Location = new System.Drawing.Point(671, 2);
            this.lblSendRevMode.Name = "lblSendRevMode";
            this.lblSendRevMode.Size = new System.Drawing.Size(68, 33);
            this.lblSendRevMode.TabIndex = 193;
            this.lblSendRevMode.Text = "收发模式";
            this.lblSendRevMode.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblSendRevMode.WordWrap = true;
            // 
            // comboBoxSendRevMode
            // 
            this.comboBoxSendRevMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSendRevMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxSendRevMode.FormattingEnabled = true;
            this.comboBoxSendRevMode.Location = new System.Drawing.Point(745, 9);
            this.comboBoxSendRevMode.Name = "comboBoxSendRevMode";
            this.comboBoxSendRevMode.Size = new System.Drawing.Size(82, 20);
            this.comboBoxSendRevMode.TabIndex = 194;
            // 
            // Rs485Edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(993, 470);
            this.Controls.Add(this.panelRs485Edit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Rs485Edit";
            this.Text = "Edit485";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Rs485Edit_FormClosing);
            this.Load += new System.EventHandler(this.Rs485Edit_Load);
            this.panelRs485Edit.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelMsgName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMsg)).EndInit();
            this.MenuStripMsg.ResumeLayout(false);
            this.panelMsg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSignal)).EndInit();
            this.MenuStripSig.ResumeLayout(false);
            this.panelMsgOther.ResumeLayout(false);
            this.panelMsgOther.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        Common.DBC.SendReceiveModes _sendRevMode;       // 收发模式
        private System.Windows.Forms.Panel panelRs485Edit;
        private CommonCtrl.DataGridViewNF dataGridViewMsg;
        private CommonCtrl.DataGridViewNF dataGridViewSignal;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelMsgOther;
        private System.Windows.Forms.Panel panelMsg;
        private System.Windows.Forms.Label labReqData;
        private CommonCtrl.LimitTextBox txtResHead;
        private System.Windows.Forms.Label labResHead;
        private CommonCtrl.LimitTextBox txtReqData;
        private CommonCtrl.LimitTextBox txtResTail;
        private System.Windows.Forms.Label labResTail;
        private System.Windows.Forms.Panel panelMsgName;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Label labDir;
        private CommonCtrl.LimitTextBox txtDir;
        private System.Windows.Forms.ContextMenuStrip MenuStripMsg;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemClear;
        private System.Windows.Forms.ContextMenuStrip MenuStripSig;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemClear;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemSelect;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemCancel;
        private System.Windows.Forms.Label labRs485BusIndex;
        private CommonCtrl.LimitTextBox txtRs485BusIndex;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemSetCusVar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemDelCusVar;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemSelectAll;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemInvertSelect;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemInsertUp;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemInsertDown;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInsertUp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemSetCusVar;
        private System.Windows.Forms.ToolStripMenuItem MsgMenuItemDelCusVar;
        private System.Windows.Forms.ToolStripMenuItem MenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private CommonCtrl.LimitTextBox txtResLen;
        private System.Windows.Forms.Label labResLen;
        private System.Windows.Forms.ToolStripMenuItem MenuItemNextLine;
        private System.Windows.Forms.ToolStripMenuItem SigMenuItemNextLine;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInsertDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSelect;
        private System.Windows.Forms.ToolStripMenuItem MenuItemCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private DevComponents.DotNetBar.LabelX lblAdjacentInterval;
        private CommonCtrl.LimitTextBox txtAdjacentInterval;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIndex;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colName;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colStart;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colLen;
        private System.Windows.Forms.DataGridViewComboBoxColumn colOrder;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDataFormat;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colFactor;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.DataGridViewComboBoxColumn colSigned;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFill;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMsgIndex;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colMsgName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDataType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMsgFill;
        private System.Windows.Forms.ComboBox comboBoxStringInput;
        private System.Windows.Forms.Label lblStringInputType;
        private System.Windows.Forms.Label labBaud;
        private System.Windows.Forms.ComboBox comboBoxBaud;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox comboBoxSendRevMode;
        private DevComponents.DotNetBar.LabelX lblSendRevMode;
    }
}
