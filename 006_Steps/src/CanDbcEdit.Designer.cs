namespace Steps
{
    partial class CanDbcEdit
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CanDbcEdit));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStripDBCCurr = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemFind = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemInvertSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemSetCusVar = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDelCusVar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemHidden = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.lbltxtCanID = new System.Windows.Forms.Label();
            this.buttonLoadFile = new System.Windows.Forms.Button();
            this.panelDbcEdit = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.checkBoxCanFdAccelerate = new System.Windows.Forms.CheckBox();
            this.comboBoxBaud = new System.Windows.Forms.ComboBox();
            this.lblCommBaud = new System.Windows.Forms.Label();
            this.txtMsgChl = new CommonCtrl.LimitTextBox();
            this.lblMsgChl = new System.Windows.Forms.Label();
            this.comboBoxCommBoxType = new System.Windows.Forms.ComboBox();
            this.lblCommBoxType = new System.Windows.Forms.Label();
            this.checkBoxCanFD = new System.Windows.Forms.CheckBox();
            this.labelDBCFolder = new System.Windows.Forms.Label();
            this.limitTextBoxCanID = new CommonCtrl.LimitTextBox();
            this.txtBoxLoadFilePath = new CommonCtrl.LimitTextBox();
            this.dataGridViewDBCEditShow = new CommonCtrl.DataGridViewNF();
            this.colIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colMessageList = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMsgID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInformationName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFrameType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFrameFormat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChangeRatio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChangeOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartBit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBitWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSigned = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataFormat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCtrlType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMultiplexorValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGroups = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReadWrite = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRawValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colStep = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCycle = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCommen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStripDBCCurr.SuspendLayout();
            this.panelDbcEdit.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDBCEditShow)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripDBCCurr
            // 
            this.contextMenuStripDBCCurr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSelect,
            this.MenuItemCancel,
            this.toolStripSeparator3,
            this.toolStripMenuItemEdit,
            this.MenuItemFind,
            this.toolStripSeparator4,
            this.toolStripMenuItemNew,
            this.MenuItemDel,
            this.toolStripSeparator2,
            this.MenuItemInvertSelect,
            this.MenuItemSelectAll,
            this.toolStripSeparator5,
            this.MenuItemSetCusVar,
            this.MenuItemDelCusVar,
            this.toolStripSeparator1,
            this.MenuItemHidden,
            this.MenuItemDisplay});
            this.contextMenuStripDBCCurr.Name = "contextMenuStripCurr";
            this.contextMenuStripDBCCurr.Size = new System.Drawing.Size(179, 298);
            this.contextMenuStripDBCCurr.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDBCCurr_Opening);
            // 
            // MenuItemSelect
            // 
            this.MenuItemSelect.Name = "MenuItemSelect";
            this.MenuItemSelect.Size = new System.Drawing.Size(178, 22);
            this.MenuItemSelect.Text = "选择";
            this.MenuItemSelect.Click += new System.EventHandler(this.MenuItemSelect_Click);
            // 
            // MenuItemCancel
            // 
            this.MenuItemCancel.Name = "MenuItemCancel";
            this.MenuItemCancel.Size = new System.Drawing.Size(178, 22);
            this.MenuItemCancel.Text = "取消";
            this.MenuItemCancel.Click += new System.EventHandler(this.MenuItemCancel_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(175, 6);
            // 
            // toolStripMenuItemEdit
            // 
            this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
            this.toolStripMenuItemEdit.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItemEdit.Text = "编辑";
            this.toolStripMenuItemEdit.Click += new System.EventHandler(this.toolStripMenuEdit_Click);
            // 
            // MenuItemFind
            // 
            this.MenuItemFind.Name = "MenuItemFind";
            this.MenuItemFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.MenuItemFind.Size = new System.Drawing.Size(178, 22);
            this.MenuItemFind.Text = "查找 ";
            this.MenuItemFind.Click += new System.EventHandler(this.MenuItemFind_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(175, 6);
            // 
            // toolStripMenuItemNew
            // 
            this.toolStripMenuItemNew.Name = "toolStripMenuItemNew";
            this.toolStripMenuItemNew.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItemNew.Text = "添加";
            this.toolStripMenuItemNew.Click += new System.EventHandler(this.toolStripMenuItemNew_Click);
            // 
            // MenuItemDel
            // 
            this.MenuItemDel.Name = "MenuItemDel";
            this.MenuItemDel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.MenuItemDel.Size = new System.Drawing.Size(178, 22);
            this.MenuItemDel.Text = "删除";
            this.MenuItemDel.Click += new System.EventHandler(this.MenuItemDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(175, 6);
            // 
            // MenuItemInvertSelect
            // 
            this.MenuItemInvertSelect.Name = "MenuItemInvertSelect";
            this.MenuItemInvertSelect.Size = new System.Drawing.Size(178, 22);
            this.MenuItemInvertSelect.Text = "反选";
            this.MenuItemInvertSelect.Click += new System.EventHandler(this.MenuItemInvertSelect_Click);
            // 
            // MenuItemSelectAll
            // 
            this.MenuItemSelectAll.Name = "MenuItemSelectAll";
            this.MenuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.MenuItemSelectAll.Size = new System.Drawing.Size(178, 22);
            this.MenuItemSelectAll.Text = "全选";
            this.MenuItemSelectAll.Click += new System.EventHandler(this.MenuItemSelectAll_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(175, 6);
            // 
            // MenuItemSetCusVar
            // 
            this.MenuItemSetCusVar.Name = "MenuItemSetCusVar";
            this.MenuItemSetCusVar.Size = new System.Drawing.Size(178, 22);
            this.MenuItemSetCusVar.Text = "设置自定义变量";
            // 
            // MenuItemDelCusVar
            // 
            this.MenuItemDelCusVar.Name = "MenuItemDelCusVar";
            this.MenuItemDelCusVar.Size = new System.Drawing.Size(178, 22);
            this.MenuItemDelCusVar.Text = "删除自定义变量";
            this.MenuItemDelCusVar.Click += new System.EventHandler(this.MenuItemDelCusVar_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(175, 6);
            // 
            // MenuItemHidden
            // 
            this.MenuItemHidden.Name = "MenuItemHidden";
            this.MenuItemHidden.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.MenuItemHidden.Size = new System.Drawing.Size(178, 22);
            this.MenuItemHidden.Text = "隐藏";
            this.MenuItemHidden.Click += new System.EventHandler(this.MenuItemHidden_Click);
            // 
            // MenuItemDisplay
            // 
            this.MenuItemDisplay.Name = "MenuItemDisplay";
            this.MenuItemDisplay.Size = new System.Drawing.Size(178, 22);
            this.MenuItemDisplay.Text = "显示";
            this.MenuItemDisplay.Click += new System.EventHandler(this.MenuItemDisplay_Click);
            // 
            // lbltxtCanID
            // 
            this.lbltxtCanID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbltxtCanID.ForeColor = System.Drawing.Color.Black;
            this.lbltxtCanID.Location = new System.Drawing.Point(373, 3);
            this.lbltxtCanID.Name = "lbltxtCanID";
            this.lbltxtCanID.Size = new System.Drawing.Size(100, 30);
            this.lbltxtCanID.TabIndex = 80;
            this.lbltxtCanID.Text = "CAN接口";
            this.lbltxtCanID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonLoadFile
            // 
            this.buttonLoadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLoadFile.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLoadFile.Location = new System.Drawing.Point(336, 7);
            this.buttonLoadFile.Name = "buttonLoadFile";
            this.buttonLoadFile.Size = new System.Drawing.Size(31, 23);
            this.buttonLoadFile.TabIndex = 82;
            this.buttonLoadFile.Text = "...";
            this.buttonLoadFile.UseVisualStyleBackColor = true;
            this.buttonLoadFile.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // panelDbcEdit
            // 
            this.panelDbcEdit.BackColor = System.Drawing.SystemColors.Window;
            this.panelDbcEdit.Controls.Add(this.panelTop);
            this.panelDbcEdit.Controls.Add(this.dataGridViewDBCEditShow);
            this.panelDbcEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDbcEdit.Location = new System.Drawing.Point(0, 0);
            this.panelDbcEdit.Name = "panelDbcEdit";
            this.panelDbcEdit.Size = new System.Drawing.Size(1309, 470);
            this.panelDbcEdit.TabIndex = 83;
            // 
            // panelTop
            // 
            this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTop.BackColor = System.Drawing.SystemColors.Control;
            this.panelTop.Controls.Add(this.checkBoxCanFdAccelerate);
            this.panelTop.Controls.Add(this.comboBoxBaud);
            this.panelTop.Controls.Add(this.lblCommBaud);
            this.panelTop.Controls.Add(this.txtMsgChl);
            this.panelTop.Controls.Add(this.lblMsgChl);
            this.panelTop.Controls.Add(this.comboBoxCommBoxType);
            this.panelTop.Controls.Add(this.lblCommBoxType);
            this.panelTop.Controls.Add(this.checkBoxCanFD);
            this.panelTop.Controls.Add(this.buttonLoadFile);
            this.panelTop.Controls.Add(this.labelDBCFolder);
            this.panelTop.Controls.Add(this.limitTextBoxCanID);
            this.panelTop.Controls.Add(this.txtBoxLoadFilePath);
            this.panelTop.Controls.Add(this.lbltxtCanID);
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1308, 37);
            this.panelTop.TabIndex = 83;
            // 
            // checkBoxCanFdAccelerate
            // 
            this.checkBoxCanFdAccelerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCanFdAccelerate.Location = new System.Drawing.Point(892, 3);
            this.checkBoxCanFdAccelerate.Name = "checkBoxCanFdAccelerate";
            this.checkBoxCanFdAccelerate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBoxCanFdAccelerate.Size = new System.Drawing.Size(120, 30);
            this.checkBoxCanFdAccelerate.TabIndex = 189;
            this.checkBoxCanFdAccelerate.Text = "CANFD加速";
            // 
            // comboBoxBaud
            // 
            this.comboBoxBaud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxBaud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxBaud.FormattingEnabled = true;
            this.comboBoxBaud.Location = new System.Drawing.Point(1236, 8);
            this.comboBoxBaud.Name = "comboBoxBaud";
            this.comboBoxBaud.Size = new System.Drawing.Size(71, 20);
            this.comboBoxBaud.TabIndex = 186;
            this.comboBoxBaud.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblCommBaud
            // 
            this.lblCommBaud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommBaud.ForeColor = System.Drawing.Color.Black;
            this.lblCommBaud.Location = new System.Drawing.Point(1158, 3);
            this.lblCommBaud.Name = "lblCommBaud";
            this.lblCommBaud.Size = new System.Drawing.Size(76, 30);
            this.lblCommBaud.TabIndex = 185;
            this.lblCommBaud.Text = "波特率";
            this.lblCommBaud.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMsgChl
            // 
            this.txtMsgChl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMsgChl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtMsgChl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMsgChl.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtMsgChl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtMsgChl.Location = new System.Drawing.Point(1107, 7);
            this.txtMsgChl.Max = 127D;
            this.txtMsgChl.MaxLength = 4;
            this.txtMsgChl.Min = -128D;
            this.txtMsgChl.Name = "txtMsgChl";
            this.txtMsgChl.Size = new System.Drawing.Size(45, 23);
            this.txtMsgChl.TabIndex = 182;
            this.txtMsgChl.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtMsgChl.TextEncode")));
            this.txtMsgChl.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            this.txtMsgChl.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblMsgChl
            // 
            this.lblMsgChl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsgChl.ForeColor = System.Drawing.Color.Black;
            this.lblMsgChl.Location = new System.Drawing.Point(1013, 3);
            this.lblMsgChl.Name = "lblMsgChl";
            this.lblMsgChl.Size = new System.Drawing.Size(92, 30);
            this.lblMsgChl.TabIndex = 183;
            this.lblMsgChl.Text = "报文通道";
            this.lblMsgChl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxCommBoxType
            // 
            this.comboBoxCommBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCommBoxType.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxCommBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCommBoxType.DropDownWidth = 113;
            this.comboBoxCommBoxType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxCommBoxType.FormattingEnabled = true;
            this.comboBoxCommBoxType.ItemHeight = 12;
            this.comboBoxCommBoxType.Location = new System.Drawing.Point(739, 8);
            this.comboBoxCommBoxType.Name = "comboBoxCommBoxType";
            this.comboBoxCommBoxType.Size = new System.Drawing.Size(146, 20);
            this.comboBoxCommBoxType.TabIndex = 181;
            this.comboBoxCommBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCommBoxType_SelectedIndexChanged);
            // 
            // lblCommBoxType
            // 
            this.lblCommBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommBoxType.ForeColor = System.Drawing.Color.Black;
            this.lblCommBoxType.Location = new System.Drawing.Point(636, 3);
            this.lblCommBoxType.Name = "lblCommBoxType";
            this.lblCommBoxType.Size = new System.Drawing.Size(100, 30);
            this.lblCommBoxType.TabIndex = 175;
            this.lblCommBoxType.Text = "通讯盒类型";
            this.lblCommBoxType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxCanFD
            // 
            this.checkBoxCanFD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCanFD.Location = new System.Drawing.Point(564, 3);
            this.checkBoxCanFD.Name = "checkBoxCanFD";
            this.checkBoxCanFD.Size = new System.Drawing.Size(56, 30);
            this.checkBoxCanFD.TabIndex = 174;
            this.checkBoxCanFD.Text = "CANFD";
            this.checkBoxCanFD.CheckedChanged += new System.EventHandler(this.checkBoxCanFD_CheckedChanged);
            // 
            // labelDBCFolder
            // 
            this.labelDBCFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelDBCFolder.ForeColor = System.Drawing.Color.Black;
            this.labelDBCFolder.Location = new System.Drawing.Point(3, 3);
            this.labelDBCFolder.Name = "labelDBCFolder";
            this.labelDBCFolder.Size = new System.Drawing.Size(67, 30);
            this.labelDBCFolder.TabIndex = 81;
            this.labelDBCFolder.Text = "目录";
            this.labelDBCFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // limitTextBoxCanID
            // 
            this.limitTextBoxCanID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.limitTextBoxCanID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.limitTextBoxCanID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.limitTextBoxCanID.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.limitTextBoxCanID.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.limitTextBoxCanID.Location = new System.Drawing.Point(477, 7);
            this.limitTextBoxCanID.Max = 8D;
            this.limitTextBoxCanID.MaxLength = 50;
            this.limitTextBoxCanID.Min = 0D;
            this.limitTextBoxCanID.Name = "limitTextBoxCanID";
            this.limitTextBoxCanID.Size = new System.Drawing.Size(45, 23);
            this.limitTextBoxCanID.TabIndex = 79;
            this.limitTextBoxCanID.TextEncode = ((System.Text.Encoding)(resources.GetObject("limitTextBoxCanID.TextEncode")));
            this.limitTextBoxCanID.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.limitTextBoxCanID.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtBoxLoadFilePath
            // 
            this.txtBoxLoadFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxLoadFilePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtBoxLoadFilePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBoxLoadFilePath.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtBoxLoadFilePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtBoxLoadFilePath.Location = new System.Drawing.Point(73, 7);
            this.txtBoxLoadFilePath.MaxLength = 50;
            this.txtBoxLoadFilePath.Name = "txtBoxLoadFilePath";
            this.txtBoxLoadFilePath.ReadOnly = true;
            this.txtBoxLoadFilePath.Size = new System.Drawing.Size(261, 23);
            this.txtBoxLoadFilePath.TabIndex = 77;
            this.txtBoxLoadFilePath.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtBoxLoadFilePath.TextEncode")));
            this.txtBoxLoadFilePath.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // dataGridViewDBCEditShow
            // 
            this.dataGridViewDBCEditShow.AllowUserToAddRows = false;
            this.dataGridViewDBCEditShow.AllowUserToDeleteRows = false;
            this.dataGridViewDBCEditShow.AllowUserToResizeRows = false;
            this.dataGridViewDBCEditShow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewDBCEditShow.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewDBCEditShow.bIntervalColor = false;
            this.dataGridViewDBCEditShow.bNeedDisableGray = false;
            this.dataGridViewDBCEditShow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewDBCEditShow.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDBCEditShow.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDBCEditShow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewDBCEditShow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDBCEditShow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndex,
            this.colCheck,
            this.colMessageList,
            this.colMsgID,
            this.colInformationName,
            this.colFrameType,
            this.colFrameFormat,
            this.colChangeRatio,
            this.colChangeOffset,
            this.colStartBit,
            this.colBitWidth,
            this.colSigned,
            this.colOrder,
            this.colDataFormat,
            this.colCtrlType,
            this.colMultiplexorValue,
            this.colGroups,
            this.colReadWrite,
            this.colMin,
            this.colMax,
            this.colUnit,
            this.colRawValue,
            this.colValue,
            this.colStep,
            this.colCycle,
            this.colCommen,
            this.colFill});
            this.dataGridViewDBCEditShow.ContextMenuStrip = this.contextMenuStripDBCCurr;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDBCEditShow.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewDBCEditShow.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewDBCEditShow.EnableCellValueChanged = true;
            this.dataGridViewDBCEditShow.EnableHeadersVisualStyles = false;
            this.dataGridViewDBCEditShow.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewDBCEditShow.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewDBCEditShow.Location = new System.Drawing.Point(0, 42);
            this.dataGridViewDBCEditShow.Name = "dataGridViewDBCEditShow";
            this.dataGridViewDBCEditShow.ReDrawHead = false;
            this.dataGridViewDBCEditShow.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDBCEditShow.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewDBCEditShow.RowHeadersVisible = false;
            this.dataGridViewDBCEditShow.RowHeadersWidth = 20;
            this.dataGridViewDBCEditShow.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewDBCEditShow.RowTemplate.Height = 25;
            this.dataGridViewDBCEditShow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDBCEditShow.Size = new System.Drawing.Size(1306, 425);
            this.dataGridViewDBCEditShow.TabIndex = 70;
            this.dataGridViewDBCEditShow.VirtualMode = true;
            this.dataGridViewDBCEditShow.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDBCEditShow_CellDoubleClick);
            this.dataGridViewDBCEditShow.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDBCEditShow_CellMouseEnter);
            this.dataGridViewDBCEditShow.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewDBCEditShow_CellValidating);
            this.dataGridViewDBCEditShow.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDBCEditShow_CellValueChanged);
            this.dataGridViewDBCEditShow.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewDBCEditShow_CellValueNeeded);
            this.dataGridViewDBCEditShow.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewDBCEditShow_CellValuePushed);
            this.dataGridViewDBCEditShow.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewDBCEditShow_ColumnHeaderMouseClick);
            this.dataGridViewDBCEditShow.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewDBCEditShow_CurrentCellDirtyStateChanged);
            this.dataGridViewDBCEditShow.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewDBCEditShow_DataError);
            this.dataGridViewDBCEditShow.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewDBCEditShow_Scroll);
            // 
            // colIndex
            // 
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
            this.colCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colCheck.Width = 60;
            // 
            // colMessageList
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colMessageList.DefaultCellStyle = dataGridViewCellStyle4;
            this.colMessageList.HeaderText = "消息列表";
            this.colMessageList.Name = "colMessageList";
            this.colMessageList.ReadOnly = true;
            this.colMessageList.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colMessageList.Width = 200;
            // 
            // colMsgID
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colMsgID.DefaultCellStyle = dataGridViewCellStyle5;
            this.colMsgID.HeaderText = "消息ID(Hex)";
            this.colMsgID.Name = "colMsgID";
            this.colMsgID.ReadOnly = true;
            this.colMsgID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colMsgID.Width = 105;
            // 
            // colInformationName
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colInformationName.DefaultCellStyle = dataGridViewCellStyle6;
            this.colInformationName.HeaderText = "信号名";
            this.colInformationName.Name = "colInformationName";
            this.colInformationName.ReadOnly = true;
            this.colInformationName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colInformationName.Width = 200;
            // 
            // colFrameType
            // 
            this.colFrameType.HeaderText = "帧类型";
            this.colFrameType.Name = "colFrameType";
            this.colFrameType.ReadOnly = true;
            this.colFrameType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFrameType.Width = 80;
            // 
            // colFrameFormat
            // 
            this.colFrameFormat.HeaderText = "帧格式";
            this.colFrameFormat.Name = "colFrameFormat";
            this.colFrameFormat.ReadOnly = true;
            this.colFrameFormat.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFrameFormat.Width = 80;
            // 
            // colChangeRatio
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colChangeRatio.DefaultCellStyle = dataGridViewCellStyle7;
            this.colChangeRatio.HeaderText = "变化比例";
            this.colChangeRatio.Name = "colChangeRatio";
            this.colChangeRatio.ReadOnly = true;
            this.colChangeRatio.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChangeRatio.Width = 80;
            // 
            // colChangeOffset
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colChangeOffset.DefaultCellStyle = dataGridViewCellStyle8;
            this.colChangeOffset.HeaderText = "变换偏移";
            this.colChangeOffset.Name = "colChangeOffset";
            this.colChangeOffset.ReadOnly = true;
            this.colChangeOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChangeOffset.Width = 80;
            // 
            // colStartBit
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colStartBit.DefaultCellStyle = dataGridViewCellStyle9;
            this.colStartBit.HeaderText = "起始位";
            this.colStartBit.Name = "colStartBit";
            this.colStartBit.ReadOnly = true;
            this.colStartBit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colStartBit.Width = 65;
            // 
            // colBitWidth
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colBitWidth.DefaultCellStyle = dataGridViewCellStyle10;
            this.colBitWidth.HeaderText = "位宽";
            this.colBitWidth.Name = "colBitWidth";
            this.colBitWidth.ReadOnly = true;
            this.colBitWidth.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBitWidth.Width = 45;
            // 
            // colSigned
            // 
            this.colSigned.HeaderText = "符号";
            this.colSigned.Name = "colSigned";
            this.colSigned.ReadOnly = true;
            this.colSigned.Width = 70;
            // 
            // colOrder
            // 
            this.colOrder.HeaderText = "字节顺序";
            this.colOrder.Name = "colOrder";
            this.colOrder.ReadOnly = true;
            this.colOrder.Width = 80;
            // 
            // colDataFormat
            // 
            this.colDataFormat.HeaderText = "数据格式";
            this.colDataFormat.Name = "colDataFormat";
            this.colDataFormat.ReadOnly = true;
            // 
            // colCtrlType
            // 
            this.colCtrlType.HeaderText = "控制信号类型";
            this.colCtrlType.Name = "colCtrlType";
            this.colCtrlType.ReadOnly = true;
            this.colCtrlType.Width = 120;
            // 
            // colMultiplexorValue
            // 
            this.colMultiplexorValue.HeaderText = "复用值";
            this.colMultiplexorValue.Name = "colMultiplexorValue";
            this.colMultiplexorValue.ReadOnly = true;
            // 
            // colGroups
            // 
            this.colGroups.HeaderText = "自定义变量";
            this.colGroups.Name = "colGroups";
            this.colGroups.ReadOnly = true;
            this.colGroups.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colReadWrite
            // 
            this.colReadWrite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colReadWrite.HeaderText = "读写";
            this.colReadWrite.Name = "colReadWrite";
            this.colReadWrite.Width = 95;
            // 
            // colMin
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colMin.DefaultCellStyle = dataGridViewCellStyle11;
            this.colMin.HeaderText = "最小值";
            this.colMin.Name = "colMin";
            this.colMin.ReadOnly = true;
            this.colMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMin.Width = 70;
            // 
            // colMax
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colMax.DefaultCellStyle = dataGridViewCellStyle12;
            this.colMax.HeaderText = "最大值";
            this.colMax.Name = "colMax";
            this.colMax.ReadOnly = true;
            this.colMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMax.Width = 70;
            // 
            // colUnit
            // 
            this.colUnit.HeaderText = "单位";
            this.colUnit.Name = "colUnit";
            this.colUnit.ReadOnly = true;
            this.colUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnit.Width = 45;
            // 
            // colRawValue
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colRawValue.DefaultCellStyle = dataGridViewCellStyle13;
            this.colRawValue.HeaderText = "原始值(Hex)";
            this.colRawValue.Name = "colRawValue";
            this.colRawValue.ReadOnly = true;
            this.colRawValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRawValue.Width = 80;
            // 
            // colValue
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colValue.DefaultCellStyle = dataGridViewCellStyle14;
            this.colValue.HeaderText = "实际值";
            this.colValue.Name = "colValue";
            this.colValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colValue.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colValue.Width = 80;
            // 
            // colStep
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colStep.DefaultCellStyle = dataGridViewCellStyle15;
            this.colStep.HeaderText = "步长";
            this.colStep.Max = 2147483647D;
            this.colStep.MaxInputLength = 10;
            this.colStep.Min = -2147483648D;
            this.colStep.Name = "colStep";
            this.colStep.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colStep.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colStep.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            this.colStep.Width = 60;
            // 
            // colCycle
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colCycle.DefaultCellStyle = dataGridViewCellStyle16;
            this.colCycle.HeaderText = "周期(ms)";
            this.colCycle.Max = 4294967295D;
            this.colCycle.MaxInputLength = 10;
            this.colCycle.Min = 0D;
            this.colCycle.Name = "colCycle";
            this.colCycle.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCycle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCycle.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.colCycle.Width = 70;
            // 
            // colCommen
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colCommen.DefaultCellStyle = dataGridViewCellStyle17;
            this.colCommen.HeaderText = "注释";
            this.colCommen.MinimumWidth = 80;
            this.colCommen.Name = "colCommen";
            this.colCommen.ReadOnly = true;
            this.colCommen.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colFill
            // 
            this.colFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFill.HeaderText = "";
            this.colFill.Name = "colFill";
            this.colFill.ReadOnly = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // CanDbcEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1309, 470);
            this.Controls.Add(this.panelDbcEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CanDbcEdit";
            this.Text = "DBC";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DBCEdit_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DBCEdit_FormClosed);
            this.Load += new System.EventHandler(this.DBCEdit_Load);
            this.contextMenuStripDBCCurr.ResumeLayout(false);
            this.panelDbcEdit.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDBCEditShow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CommonCtrl.DataGridViewNF dataGridViewDBCEditShow;
        private CommonCtrl.LimitTextBox txtBoxLoadFilePath;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDBCCurr;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSelect;
        private System.Windows.Forms.ToolStripMenuItem MenuItemCancel;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDel;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSelectAll;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInvertSelect;
        private CommonCtrl.LimitTextBox limitTextBoxCanID;
        private System.Windows.Forms.Label lbltxtCanID;
        private System.Windows.Forms.Button buttonLoadFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem MenuItemHidden;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDisplay;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFind;
        private System.Windows.Forms.Panel panelDbcEdit;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelDBCFolder;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSetCusVar;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDelCusVar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.CheckBox checkBoxCanFD;
        private System.Windows.Forms.Label lblCommBoxType;
        private CommonCtrl.LimitTextBox txtMsgChl;
        private System.Windows.Forms.Label lblMsgChl;
        private System.Windows.Forms.ComboBox comboBoxCommBoxType;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblCommBaud;
        private System.Windows.Forms.ComboBox comboBoxBaud;
        private System.Windows.Forms.CheckBox checkBoxCanFdAccelerate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIndex;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessageList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMsgID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInformationName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFrameType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFrameFormat;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChangeRatio;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChangeOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartBit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBitWidth;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSigned;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDataFormat;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCtrlType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMultiplexorValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGroups;
        private System.Windows.Forms.DataGridViewComboBoxColumn colReadWrite;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRawValue;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colValue;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colStep;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colCycle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCommen;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFill;
    }
}
