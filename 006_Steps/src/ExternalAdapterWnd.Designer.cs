namespace Steps
{
    partial class ExternalAdapterWnd
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStripGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.colReadIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReadName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReadPlc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReadFunCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReadStartAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewFunRead = new System.Windows.Forms.DataGridView();
            this.colReadItemIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReadItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReadItemAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReadItemFormat = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewFunReadCollection = new System.Windows.Forms.DataGridView();
            this.tabPageRead = new System.Windows.Forms.TabPage();
            this.colWriteIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWriteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWritePlc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWriteFunCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWriteStartAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWriteCrc = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewFunWrite = new System.Windows.Forms.DataGridView();
            this.colWriteItemIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWriteItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWriteItemAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWriteItemValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWriteItemFormat = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewFunWriteCollection = new System.Windows.Forms.DataGridView();
            this.tabPageWrite = new System.Windows.Forms.TabPage();
            this.colProtectsIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProtectsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProtectsReadItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProtectsCondition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProtectsValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProtectsExtraAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProtectsFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewProtects = new System.Windows.Forms.DataGridView();
            this.tabPageProtects = new System.Windows.Forms.TabPage();
            this.colIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colThirdName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colThirdAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colThirdFormat = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewThirdSysInfo = new System.Windows.Forms.DataGridView();
            this.tabPageThirdSysInfo = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.lblProtoType = new System.Windows.Forms.Label();
            this.comboBoxProtoType = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanelProtoType = new System.Windows.Forms.FlowLayoutPanel();
            this.lblComType = new System.Windows.Forms.Label();
            this.comboBoxComType = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanelComType = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCSType = new System.Windows.Forms.Label();
            this.comboBoxCSType = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanelCSType = new System.Windows.Forms.FlowLayoutPanel();
            this.lblIP = new System.Windows.Forms.Label();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelIP = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelPort = new System.Windows.Forms.FlowLayoutPanel();
            this.lblDevAddr = new System.Windows.Forms.Label();
            this.txtDevAddr = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelDevAddr = new System.Windows.Forms.FlowLayoutPanel();
            this.lblFrameCommInterval = new System.Windows.Forms.Label();
            this.txtFrameCommInterval = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelFrameCommInterval = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCommTimeout = new System.Windows.Forms.Label();
            this.txtCommTimeout = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelCommTimeout = new System.Windows.Forms.FlowLayoutPanel();
            this.lblRepeactReadNum = new System.Windows.Forms.Label();
            this.txtRepeactReadNum = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelRepeactReadNum = new System.Windows.Forms.FlowLayoutPanel();
            this.lblLogicType = new System.Windows.Forms.Label();
            this.comboBoxLogicType = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanelLogicType = new System.Windows.Forms.FlowLayoutPanel();
            this.lblErrMax = new System.Windows.Forms.Label();
            this.txtErrMax = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelErrMax = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelDockContainerPlcInfo = new DevComponents.DotNetBar.PanelDockContainer();
            this.dockContainerItemPlcInfo = new DevComponents.DotNetBar.DockContainerItem();
            this.barRight = new DevComponents.DotNetBar.Bar();
            this._wnd = new Steps.AdapterPlcTreeWnd();
            this.lblSelectDev = new System.Windows.Forms.Label();
            this.comboBoxSelectDev = new System.Windows.Forms.ComboBox();
            this.lblLevSyncTimeout = new System.Windows.Forms.Label();
            this.txtLevSyncTimeout = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.flowLayoutPanelTop = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            this.contextMenuStripGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItemAdd, this.toolStripMenuItemDelete });
            // 
            // colReadIndex
            // 
            this.colReadIndex.Name = "colReadIndex";
            this.colReadIndex.HeaderText = "序号";
            this.colReadIndex.DataPropertyName = "Index";
            this.colReadIndex.ReadOnly = true;
            this.colReadIndex.FillWeight = 30F;
            // 
            // colReadName
            // 
            this.colReadName.Name = "colReadName";
            this.colReadName.HeaderText = "名称";
            this.colReadName.DataPropertyName = "Name";
            // 
            // colReadPlc
            // 
            this.colReadPlc.Name = "colReadPlc";
            this.colReadPlc.HeaderText = "外部设备";
            this.colReadPlc.DataPropertyName = "PlcName";
            // 
            // colReadFunCode
            // 
            this.colReadFunCode.Name = "colReadFunCode";
            this.colReadFunCode.HeaderText = "功能码";
            this.colReadFunCode.DataPropertyName = "FunCode";
            // 
            // colReadStartAddr
            // 
            this.colReadStartAddr.Name = "colReadStartAddr";
            this.colReadStartAddr.HeaderText = "起始地址";
            this.colReadStartAddr.DataPropertyName = "StartAddr";
            // 
            // dataGridViewFunRead
            // 
            this.dataGridViewFunRead.Name = "dataGridViewFunRead";
            this.dataGridViewFunRead.AllowUserToAddRows = false;
            this.dataGridViewFunRead.AllowUserToDeleteRows = false;
            this.dataGridViewFunRead.RowHeadersVisible = false;
            this.dataGridViewFunRead.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFunRead.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFunRead.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridViewFunRead.VirtualMode = true;
            this.dataGridViewFunRead.ContextMenuStrip = this.contextMenuStripGrid;
            this.dataGridViewFunRead.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFunRead.MultiSelect = false;
            this.dataGridViewFunRead.Height = 200;
            this.dataGridViewFunRead.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colReadIndex,
            this.colReadName,
            this.colReadPlc,
            this.colReadFunCode,
            this.colReadStartAddr});
            this.dataGridViewFunRead.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValueNeeded);
            this.dataGridViewFunRead.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValuePushed);
            this.dataGridViewFunRead.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridViewFunRead.CurrentCellChanged += new System.EventHandler(this.dataGridViewFunRead_CurrentCellChanged);
            // 
            // colReadItemIndex
            // 
            this.colReadItemIndex.Name = "colReadItemIndex";
            this.colReadItemIndex.HeaderText = "序号";
            this.colReadItemIndex.DataPropertyName = "Index";
            this.colReadItemIndex.ReadOnly = true;
            this.colReadItemIndex.FillWeight = 30F;
            // 
            // colReadItemName
            // 
            this.colReadItemName.Name = "colReadItemName";
            this.colReadItemName.HeaderText = "名称";
            this.colReadItemName.DataPropertyName = "Name";
            // 
            // colReadItemAddr
            // 
            this.colReadItemAddr.Name = "colReadItemAddr";
            this.colReadItemAddr.HeaderText = "地址";
            this.colReadItemAddr.DataPropertyName = "Addr";
            // 
            // colReadItemFormat
            // 
            this.colReadItemFormat.Name = "colReadItemFormat";
            this.colReadItemFormat.HeaderText = "数据格式";
            this.colReadItemFormat.DataPropertyName = "Format";
            // 
            // dataGridViewFunReadCollection
            // 
            this.dataGridViewFunReadCollection.Name = "dataGridViewFunReadCollection";
            this.dataGridViewFunReadCollection.AllowUserToAddRows = false;
            this.dataGridViewFunReadCollection.AllowUserToDeleteRows = false;
            this.dataGridViewFunReadCollection.RowHeadersVisible = false;
            this.dataGridViewFunReadCollection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFunReadCollection.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFunReadCollection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFunReadCollection.VirtualMode = true;
            this.dataGridViewFunReadCollection.ContextMenuStrip = this.contextMenuStripGrid;
            this.dataGridViewFunReadCollection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFunReadCollection.MultiSelect = false;
            this.dataGridViewFunReadCollection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colReadItemIndex,
            this.colReadItemName,
            this.colReadItemAddr,
            this.colReadItemFormat});
            this.dataGridViewFunReadCollection.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValueNeeded);
            this.dataGridViewFunReadCollection.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValuePushed);
            this.dataGridViewFunReadCollection.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // tabPageRead
            // 
            this.tabPageRead.Name = "tabPageRead";
            this.tabPageRead.Text = "读功能";
            this.tabPageRead.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRead.UseVisualStyleBackColor = true;
            // 
            // colWriteIndex
            // 
            this.colWriteIndex.Name = "colWriteIndex";
            this.colWriteIndex.HeaderText = "序号";
            this.colWriteIndex.DataPropertyName = "Index";
            this.colWriteIndex.ReadOnly = true;
            this.colWriteIndex.FillWeight = 30F;
            // 
            // colWriteName
            // 
            this.colWriteName.Name = "colWriteName";
            this.colWriteName.HeaderText = "名称";
            this.colWriteName.DataPropertyName = "Name";
            // 
            // colWritePlc
            // 
            this.colWritePlc.Name = "colWritePlc";
            this.colWritePlc.HeaderText = "外部设备";
            this.colWritePlc.DataPropertyName = "PlcName";
            // 
            // colWriteFunCode
            // 
            this.colWriteFunCode.Name = "colWriteFunCode";
            this.colWriteFunCode.HeaderText = "功能码";
            this.colWriteFunCode.DataPropertyName = "FunCode";
            // 
            // colWriteStartAddr
            // 
            this.colWriteStartAddr.Name = "colWriteStartAddr";
            this.colWriteStartAddr.HeaderText = "起始地址";
            this.colWriteStartAddr.DataPropertyName = "StartAddr";
            // 
            // colWriteCrc
            // 
            this.colWriteCrc.Name = "colWriteCrc";
            this.colWriteCrc.HeaderText = "校验";
            this.colWriteCrc.DataPropertyName = "Crc";
            // 
            // dataGridViewFunWrite
            // 
            this.dataGridViewFunWrite.Name = "dataGridViewFunWrite";
            this.dataGridViewFunWrite.AllowUserToAddRows = false;
            this.dataGridViewFunWrite.AllowUserToDeleteRows = false;
            this.dataGridViewFunWrite.RowHeadersVisible = false;
            this.dataGridViewFunWrite.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFunWrite.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFunWrite.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridViewFunWrite.VirtualMode = true;
            this.dataGridViewFunWrite.ContextMenuStrip = this.contextMenuStripGrid;
            this.dataGridViewFunWrite.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFunWrite.MultiSelect = false;
            this.dataGridViewFunWrite.Height = 200;
            this.dataGridViewFunWrite.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colWriteIndex,
            this.colWriteName,
            this.colWritePlc,
            this.colWriteFunCode,
            this.colWriteStartAddr,
            this.colWriteCrc});
            this.dataGridViewFunWrite.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValueNeeded);
            this.dataGridViewFunWrite.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValuePushed);
            this.dataGridViewFunWrite.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridViewFunWrite.CurrentCellChanged += new System.EventHandler(this.dataGridViewFunWrite_CurrentCellChanged);
            // 
            // colWriteItemIndex
            // 
            this.colWriteItemIndex.Name = "colWriteItemIndex";
            this.colWriteItemIndex.HeaderText = "序号";
            this.colWriteItemIndex.DataPropertyName = "Index";
            this.colWriteItemIndex.ReadOnly = true;
            this.colWriteItemIndex.FillWeight = 30F;
            // 
            // colWriteItemName
            // 
            this.colWriteItemName.Name = "colWriteItemName";
            this.colWriteItemName.HeaderText = "名称";
            this.colWriteItemName.DataPropertyName = "Name";
            // 
            // colWriteItemAddr
            // 
            this.colWriteItemAddr.Name = "colWriteItemAddr";
            this.colWriteItemAddr.HeaderText = "地址";
            this.colWriteItemAddr.DataPropertyName = "Addr";
            // 
            // colWriteItemValue
            // 
            this.colWriteItemValue.Name = "colWriteItemValue";
            this.colWriteItemValue.HeaderText = "值";
            this.colWriteItemValue.DataPropertyName = "Value";
            // 
            // colWriteItemFormat
            // 
            this.colWriteItemFormat.Name = "colWriteItemFormat";
            this.colWriteItemFormat.HeaderText = "数据格式";
            this.colWriteItemFormat.DataPropertyName = "Format";
            // 
            // dataGridViewFunWriteCollection
            // 
            this.dataGridViewFunWriteCollection.Name = "dataGridViewFunWriteCollection";
            this.dataGridViewFunWriteCollection.AllowUserToAddRows = false;
            this.dataGridViewFunWriteCollection.AllowUserToDeleteRows = false;
            this.dataGridViewFunWriteCollection.RowHeadersVisible = false;
            this.dataGridViewFunWriteCollection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFunWriteCollection.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFunWriteCollection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFunWriteCollection.VirtualMode = true;
            this.dataGridViewFunWriteCollection.ContextMenuStrip = this.contextMenuStripGrid;
            this.dataGridViewFunWriteCollection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFunWriteCollection.MultiSelect = false;
            this.dataGridViewFunWriteCollection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colWriteItemIndex,
            this.colWriteItemName,
            this.colWriteItemAddr,
            this.colWriteItemValue,
            this.colWriteItemFormat});
            this.dataGridViewFunWriteCollection.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValueNeeded);
            this.dataGridViewFunWriteCollection.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValuePushed);
            this.dataGridViewFunWriteCollection.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // tabPageWrite
            // 
            this.tabPageWrite.Name = "tabPageWrite";
            this.tabPageWrite.Text = "写功能";
            this.tabPageWrite.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWrite.UseVisualStyleBackColor = true;
            // 
            // colProtectsIndex
            // 
            this.colProtectsIndex.Name = "colProtectsIndex";
            this.colProtectsIndex.HeaderText = "序号";
            this.colProtectsIndex.DataPropertyName = "Index";
            this.colProtectsIndex.ReadOnly = true;
            this.colProtectsIndex.FillWeight = 30F;
            // 
            // colProtectsName
            // 
            this.colProtectsName.Name = "colProtectsName";
            this.colProtectsName.HeaderText = "名称";
            this.colProtectsName.DataPropertyName = "Name";
            // 
            // colProtectsReadItem
            // 
            this.colProtectsReadItem.Name = "colProtectsReadItem";
            this.colProtectsReadItem.HeaderText = "数据项";
            this.colProtectsReadItem.DataPropertyName = "ReadItemName";
            // 
            // colProtectsCondition
            // 
            this.colProtectsCondition.Name = "colProtectsCondition";
            this.colProtectsCondition.HeaderText = "条件";
            this.colProtectsCondition.DataPropertyName = "Condition";
            // 
            // colProtectsValue
            // 
            this.colProtectsValue.Name = "colProtectsValue";
            this.colProtectsValue.HeaderText = "值";
            this.colProtectsValue.DataPropertyName = "Value";
            // 
            // colProtectsExtraAction
            // 
            this.colProtectsExtraAction.Name = "colProtectsExtraAction";
            this.colProtectsExtraAction.HeaderText = "附加动作";
            this.colProtectsExtraAction.DataPropertyName = "ExtraAction";
            // 
            // colProtectsFill
            // 
            this.colProtectsFill.Name = "colProtectsFill";
            this.colProtectsFill.HeaderText = "";
            this.colProtectsFill.DataPropertyName = "";
            this.colProtectsFill.ReadOnly = true;
            this.colProtectsFill.FillWeight = 10F;
            // 
            // dataGridViewProtects
            // 
            this.dataGridViewProtects.Name = "dataGridViewProtects";
            this.dataGridViewProtects.AllowUserToAddRows = false;
            this.dataGridViewProtects.AllowUserToDeleteRows = false;
            this.dataGridViewProtects.RowHeadersVisible = false;
            this.dataGridViewProtects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewProtects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewProtects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewProtects.VirtualMode = true;
            this.dataGridViewProtects.ContextMenuStrip = this.contextMenuStripGrid;
            this.dataGridViewProtects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewProtects.MultiSelect = false;
            this.dataGridViewProtects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProtectsIndex,
            this.colProtectsName,
            this.colProtectsReadItem,
            this.colProtectsCondition,
            this.colProtectsValue,
            this.colProtectsExtraAction,
            this.colProtectsFill});
            this.dataGridViewProtects.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValueNeeded);
            this.dataGridViewProtects.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValuePushed);
            this.dataGridViewProtects.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // tabPageProtects
            // 
            this.tabPageProtects.Name = "tabPageProtects";
            this.tabPageProtects.Text = "保护";
            this.tabPageProtects.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProtects.UseVisualStyleBackColor = true;
            // 
            // colIndex
            // 
            this.colIndex.Name = "colIndex";
            this.colIndex.HeaderText = "序号";
            this.colIndex.DataPropertyName = "Index";
            this.colIndex.ReadOnly = true;
            this.colIndex.FillWeight = 30F;
            // 
            // colThirdName
            // 
            this.colThirdName.Name = "colThirdName";
            this.colThirdName.HeaderText = "名称";
            this.colThirdName.DataPropertyName = "Name";
            // 
            // colThirdAddr
            // 
            this.colThirdAddr.Name = "colThirdAddr";
            this.colThirdAddr.HeaderText = "地址";
            this.colThirdAddr.DataPropertyName = "Addr";
            // 
            // colThirdFormat
            // 
            this.colThirdFormat.Name = "colThirdFormat";
            this.colThirdFormat.HeaderText = "数据格式";
            this.colThirdFormat.DataPropertyName = "Format";
            // 
            // colFill
            // 
            this.colFill.Name = "colFill";
            this.colFill.HeaderText = "";
            this.colFill.DataPropertyName = "";
            this.colFill.ReadOnly = true;
            this.colFill.FillWeight = 10F;
            // 
            // dataGridViewThirdSysInfo
            // 
            this.dataGridViewThirdSysInfo.Name = "dataGridViewThirdSysInfo";
            this.dataGridViewThirdSysInfo.AllowUserToAddRows = false;
            this.dataGridViewThirdSysInfo.AllowUserToDeleteRows = false;
            this.dataGridViewThirdSysInfo.RowHeadersVisible = false;
            this.dataGridViewThirdSysInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewThirdSysInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewThirdSysInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewThirdSysInfo.VirtualMode = true;
            this.dataGridViewThirdSysInfo.ContextMenuStrip = this.contextMenuStripGrid;
            this.dataGridViewThirdSysInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewThirdSysInfo.MultiSelect = false;
            this.dataGridViewThirdSysInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndex,
            this.colThirdName,
            this.colThirdAddr,
            this.colThirdFormat,
            this.colFill});
            this.dataGridViewThirdSysInfo.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValueNeeded);
            this.dataGridViewThirdSysInfo.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValuePushed);
            this.dataGridViewThirdSysInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // tabPageThirdSysInfo
            // 
            this.tabPageThirdSysInfo.Name = "tabPageThirdSysInfo";
            this.tabPageThirdSysInfo.Text = "第三方系统信息";
            this.tabPageThirdSysInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageThirdSysInfo.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // lblProtoType
            // 
            this.lblProtoType.Name = "lblProtoType";
            this.lblProtoType.AutoSize = true;
            this.lblProtoType.Text = "协议";
            this.lblProtoType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProtoType.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxProtoType
            // 
            this.comboBoxProtoType.Name = "comboBoxProtoType";
            this.comboBoxProtoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProtoType.Size = new System.Drawing.Size(150, 20);
            this.comboBoxProtoType.SelectedIndexChanged += new System.EventHandler(this.comboBoxProtoType_SelectedIndexChanged);
            // 
            // flowLayoutPanelProtoType
            // 
            this.flowLayoutPanelProtoType.Name = "flowLayoutPanelProtoType";
            this.flowLayoutPanelProtoType.AutoSize = true;
            this.flowLayoutPanelProtoType.WrapContents = false;
            // 
            // lblComType
            // 
            this.lblComType.Name = "lblComType";
            this.lblComType.AutoSize = true;
            this.lblComType.Text = "通信方式";
            this.lblComType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblComType.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxComType
            // 
            this.comboBoxComType.Name = "comboBoxComType";
            this.comboBoxComType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxComType.Size = new System.Drawing.Size(150, 20);
            this.comboBoxComType.SelectedIndexChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // flowLayoutPanelComType
            // 
            this.flowLayoutPanelComType.Name = "flowLayoutPanelComType";
            this.flowLayoutPanelComType.AutoSize = true;
            this.flowLayoutPanelComType.WrapContents = false;
            // 
            // lblCSType
            // 
            this.lblCSType.Name = "lblCSType";
            this.lblCSType.AutoSize = true;
            this.lblCSType.Text = "客户端/服务端";
            this.lblCSType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCSType.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxCSType
            // 
            this.comboBoxCSType.Name = "comboBoxCSType";
            this.comboBoxCSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCSType.Size = new System.Drawing.Size(150, 20);
            this.comboBoxCSType.SelectedIndexChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // flowLayoutPanelCSType
            // 
            this.flowLayoutPanelCSType.Name = "flowLayoutPanelCSType";
            this.flowLayoutPanelCSType.AutoSize = true;
            this.flowLayoutPanelCSType.WrapContents = false;
            // 
            // lblIP
            // 
            this.lblIP.Name = "lblIP";
            this.lblIP.AutoSize = true;
            this.lblIP.Text = "IP地址";
            this.lblIP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIP.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtIP
            // 
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(150, 21);
            this.txtIP.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // flowLayoutPanelIP
            // 
            this.flowLayoutPanelIP.Name = "flowLayoutPanelIP";
            this.flowLayoutPanelIP.AutoSize = true;
            this.flowLayoutPanelIP.WrapContents = false;
            // 
            // lblPort
            // 
            this.lblPort.Name = "lblPort";
            this.lblPort.AutoSize = true;
            this.lblPort.Text = "端口";
            this.lblPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPort.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtPort
            // 
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(150, 21);
            this.txtPort.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // flowLayoutPanelPort
            // 
            this.flowLayoutPanelPort.Name = "flowLayoutPanelPort";
            this.flowLayoutPanelPort.AutoSize = true;
            this.flowLayoutPanelPort.WrapContents = false;
            // 
            // lblDevAddr
            // 
            this.lblDevAddr.Name = "lblDevAddr";
            this.lblDevAddr.AutoSize = true;
            this.lblDevAddr.Text = "设备地址";
            this.lblDevAddr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDevAddr.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtDevAddr
            // 
            this.txtDevAddr.Name = "txtDevAddr";
            this.txtDevAddr.Size = new System.Drawing.Size(150, 21);
            this.txtDevAddr.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // flowLayoutPanelDevAddr
            // 
            this.flowLayoutPanelDevAddr.Name = "flowLayoutPanelDevAddr";
            this.flowLayoutPanelDevAddr.AutoSize = true;
            this.flowLayoutPanelDevAddr.WrapContents = false;
            // 
            // lblFrameCommInterval
            // 
            this.lblFrameCommInterval.Name = "lblFrameCommInterval";
            this.lblFrameCommInterval.AutoSize = true;
            this.lblFrameCommInterval.Text = "帧间隔(ms)";
            this.lblFrameCommInterval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFrameCommInterval.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtFrameCommInterval
            // 
            this.txtFrameCommInterval.Name = "txtFrameCommInterval";
            this.txtFrameCommInterval.Size = new System.Drawing.Size(150, 21);
            this.txtFrameCommInterval.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // flowLayoutPanelFrameCommInterval
            // 
            this.flowLayoutPanelFrameCommInterval.Name = "flowLayoutPanelFrameCommInterval";
            this.flowLayoutPanelFrameCommInterval.AutoSize = true;
            this.flowLayoutPanelFrameCommInterval.WrapContents = false;
            // 
            // lblCommTimeout
            // 
            this.lblCommTimeout.Name = "lblCommTimeout";
            this.lblCommTimeout.AutoSize = true;
            this.lblCommTimeout.Text = "通信超时(ms)";
            this.lblCommTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCommTimeout.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtCommTimeout
            // 
            this.txtCommTimeout.Name = "txtCommTimeout";
            this.txtCommTimeout.Size = new System.Drawing.Size(150, 21);
            this.txtCommTimeout.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // flowLayoutPanelCommTimeout
            // 
            this.flowLayoutPanelCommTimeout.Name = "flowLayoutPanelCommTimeout";
            this.flowLayoutPanelCommTimeout.AutoSize = true;
            this.flowLayoutPanelCommTimeout.WrapContents = false;
            // 
            // lblRepeactReadNum
            // 
            this.lblRepeactReadNum.Name = "lblRepeactReadNum";
            this.lblRepeactReadNum.AutoSize = true;
            this.lblRepeactReadNum.Text = "重读次数";
            this.lblRepeactReadNum.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRepeactReadNum.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtRepeactReadNum
            // 
            this.txtRepeactReadNum.Name = "txtRepeactReadNum";
            this.txtRepeactReadNum.Size = new System.Drawing.Size(150, 21);
            this.txtRepeactReadNum.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // flowLayoutPanelRepeactReadNum
            // 
            this.flowLayoutPanelRepeactReadNum.Name = "flowLayoutPanelRepeactReadNum";
            this.flowLayoutPanelRepeactReadNum.AutoSize = true;
            this.flowLayoutPanelRepeactReadNum.WrapContents = false;
            // 
            // lblLogicType
            // 
            this.lblLogicType.Name = "lblLogicType";
            this.lblLogicType.AutoSize = true;
            this.lblLogicType.Text = "错误判断";
            this.lblLogicType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLogicType.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxLogicType
            // 
            this.comboBoxLogicType.Name = "comboBoxLogicType";
            this.comboBoxLogicType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLogicType.Size = new System.Drawing.Size(150, 20);
            this.comboBoxLogicType.SelectedIndexChanged += new System.EventHandler(this.comboBoxLogicType_SelectedIndexChanged);
            // 
            // flowLayoutPanelLogicType
            // 
            this.flowLayoutPanelLogicType.Name = "flowLayoutPanelLogicType";
            this.flowLayoutPanelLogicType.AutoSize = true;
            this.flowLayoutPanelLogicType.WrapContents = false;
            // 
            // lblErrMax
            // 
            this.lblErrMax.Name = "lblErrMax";
            this.lblErrMax.AutoSize = true;
            this.lblErrMax.Text = "错误次数上限";
            this.lblErrMax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblErrMax.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtErrMax
            // 
            this.txtErrMax.Name = "txtErrMax";
            this.txtErrMax.Size = new System.Drawing.Size(150, 21);
            this.txtErrMax.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // flowLayoutPanelErrMax
            // 
            this.flowLayoutPanelErrMax.Name = "flowLayoutPanelErrMax";
            this.flowLayoutPanelErrMax.AutoSize = true;
            this.flowLayoutPanelErrMax.WrapContents = false;
            // 
            // panel1
            // 
            this.panel1.Name = "panel1";
            this.panel1.AutoSize = false;
            this.panel1.WrapContents = false;
            this.panel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panel1.AutoScroll = true;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // panelDockContainerPlcInfo
            // 
            this.panelDockContainerPlcInfo.Name = "panelDockContainerPlcInfo";
            this.panelDockContainerPlcInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // dockContainerItemPlcInfo
            // 
            this.dockContainerItemPlcInfo.Name = "dockContainerItemPlcInfo";
            this.dockContainerItemPlcInfo.Control = this.panelDockContainerPlcInfo;
            // 
            // barRight
            // 
            this.barRight.Name = "barRight";
            this.barRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barRight.Width = 300;
            // 
            // _wnd
            // 
            this._wnd.Name = "_wnd";
            this._wnd.Dock = System.Windows.Forms.DockStyle.Left;
            this._wnd.Width = 180;
            this._wnd.BeforeCurrNodeChange += new System.EventHandler(this._wnd_BeforeCurrNodeChange);
            this._wnd.CurrNodeChanged += new System.EventHandler(this._wnd_CurrNodeChanged);
            this._wnd.ValueChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblSelectDev
            // 
            this.lblSelectDev.Name = "lblSelectDev";
            this.lblSelectDev.AutoSize = true;
            this.lblSelectDev.Text = "设备";
            this.lblSelectDev.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSelectDev.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxSelectDev
            // 
            this.comboBoxSelectDev.Name = "comboBoxSelectDev";
            this.comboBoxSelectDev.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectDev.Size = new System.Drawing.Size(150, 20);
            // 
            // lblLevSyncTimeout
            // 
            this.lblLevSyncTimeout.Name = "lblLevSyncTimeout";
            this.lblLevSyncTimeout.AutoSize = true;
            this.lblLevSyncTimeout.Text = "同步超时(ms)";
            this.lblLevSyncTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLevSyncTimeout.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtLevSyncTimeout
            // 
            this.txtLevSyncTimeout.Name = "txtLevSyncTimeout";
            this.txtLevSyncTimeout.Size = new System.Drawing.Size(100, 21);
            this.txtLevSyncTimeout.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "发送到设备";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            this.btnOK.AutoSize = true;
            // 
            // flowLayoutPanelTop
            // 
            this.flowLayoutPanelTop.Name = "flowLayoutPanelTop";
            this.flowLayoutPanelTop.AutoSize = true;
            this.flowLayoutPanelTop.WrapContents = false;
            this.flowLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            this.toolStripMenuItemOpen.Text = "打开";
            this.toolStripMenuItemOpen.Click += new System.EventHandler(this.toolStripMenuItemOpen_Click);
            // 
            // toolStripMenuItemSave
            // 
            this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            this.toolStripMenuItemSave.Text = "保存";
            this.toolStripMenuItemSave.Click += new System.EventHandler(this.toolStripMenuItemSave_Click);
            // 
            // toolStripMenuItemSaveAs
            // 
            this.toolStripMenuItemSaveAs.Name = "toolStripMenuItemSaveAs";
            this.toolStripMenuItemSaveAs.Text = "另存为";
            this.toolStripMenuItemSaveAs.Click += new System.EventHandler(this.toolStripMenuItemSaveAs_Click);
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Text = "文件";
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItemOpen, this.toolStripMenuItemSave, this.toolStripMenuItemSaveAs });
            // 
            // menuStrip1
            // 
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.Add(this.toolStripMenuItemFile);
            // 
            // toolStripMenuItemAdd
            // 
            this.toolStripMenuItemAdd.Name = "toolStripMenuItemAdd";
            this.toolStripMenuItemAdd.Text = "添加";
            this.toolStripMenuItemAdd.Click += new System.EventHandler(this.toolStripMenuItemAdd_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Text = "删除";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.toolStripMenuItemDelete_Click);
            this.tabPageRead.Controls.Add(this.dataGridViewFunReadCollection);
            this.tabPageRead.Controls.Add(this.dataGridViewFunRead);
            this.tabPageWrite.Controls.Add(this.dataGridViewFunWriteCollection);
            this.tabPageWrite.Controls.Add(this.dataGridViewFunWrite);
            this.tabPageProtects.Controls.Add(this.dataGridViewProtects);
            this.tabPageThirdSysInfo.Controls.Add(this.dataGridViewThirdSysInfo);
            this.tabControl1.Controls.Add(this.tabPageRead);
            this.tabControl1.Controls.Add(this.tabPageWrite);
            this.tabControl1.Controls.Add(this.tabPageProtects);
            this.tabControl1.Controls.Add(this.tabPageThirdSysInfo);
            this.flowLayoutPanelProtoType.Controls.Add(this.lblProtoType);
            this.flowLayoutPanelProtoType.Controls.Add(this.comboBoxProtoType);
            this.flowLayoutPanelComType.Controls.Add(this.lblComType);
            this.flowLayoutPanelComType.Controls.Add(this.comboBoxComType);
            this.flowLayoutPanelCSType.Controls.Add(this.lblCSType);
            this.flowLayoutPanelCSType.Controls.Add(this.comboBoxCSType);
            this.flowLayoutPanelIP.Controls.Add(this.lblIP);
            this.flowLayoutPanelIP.Controls.Add(this.txtIP);
            this.flowLayoutPanelPort.Controls.Add(this.lblPort);
            this.flowLayoutPanelPort.Controls.Add(this.txtPort);
            this.flowLayoutPanelDevAddr.Controls.Add(this.lblDevAddr);
            this.flowLayoutPanelDevAddr.Controls.Add(this.txtDevAddr);
            this.flowLayoutPanelFrameCommInterval.Controls.Add(this.lblFrameCommInterval);
            this.flowLayoutPanelFrameCommInterval.Controls.Add(this.txtFrameCommInterval);
            this.flowLayoutPanelCommTimeout.Controls.Add(this.lblCommTimeout);
            this.flowLayoutPanelCommTimeout.Controls.Add(this.txtCommTimeout);
            this.flowLayoutPanelRepeactReadNum.Controls.Add(this.lblRepeactReadNum);
            this.flowLayoutPanelRepeactReadNum.Controls.Add(this.txtRepeactReadNum);
            this.flowLayoutPanelLogicType.Controls.Add(this.lblLogicType);
            this.flowLayoutPanelLogicType.Controls.Add(this.comboBoxLogicType);
            this.flowLayoutPanelErrMax.Controls.Add(this.lblErrMax);
            this.flowLayoutPanelErrMax.Controls.Add(this.txtErrMax);
            this.panel1.Controls.Add(this.flowLayoutPanelProtoType);
            this.panel1.Controls.Add(this.flowLayoutPanelComType);
            this.panel1.Controls.Add(this.flowLayoutPanelCSType);
            this.panel1.Controls.Add(this.flowLayoutPanelIP);
            this.panel1.Controls.Add(this.flowLayoutPanelPort);
            this.panel1.Controls.Add(this.flowLayoutPanelDevAddr);
            this.panel1.Controls.Add(this.flowLayoutPanelFrameCommInterval);
            this.panel1.Controls.Add(this.flowLayoutPanelCommTimeout);
            this.panel1.Controls.Add(this.flowLayoutPanelRepeactReadNum);
            this.panel1.Controls.Add(this.flowLayoutPanelLogicType);
            this.panel1.Controls.Add(this.flowLayoutPanelErrMax);
            this.panelDockContainerPlcInfo.Controls.Add(this.panel1);
            this.barRight.Controls.Add(this.panelDockContainerPlcInfo);
            this.flowLayoutPanelTop.Controls.Add(this.lblSelectDev);
            this.flowLayoutPanelTop.Controls.Add(this.comboBoxSelectDev);
            this.flowLayoutPanelTop.Controls.Add(this.lblLevSyncTimeout);
            this.flowLayoutPanelTop.Controls.Add(this.txtLevSyncTimeout);
            this.flowLayoutPanelTop.Controls.Add(this.btnOK);
            // 
            // ExternalAdapterWnd
            // 
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this._wnd);
            this.Controls.Add(this.barRight);
            this.Controls.Add(this.flowLayoutPanelTop);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ExternalAdapterWnd";
            this.Text = "外部适配器";
            this.Load += new System.EventHandler(this.ExternalAdapterWnd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReadIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReadName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReadPlc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReadFunCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReadStartAddr;
        private System.Windows.Forms.DataGridView dataGridViewFunRead;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReadItemIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReadItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReadItemAddr;
        private System.Windows.Forms.DataGridViewButtonColumn colReadItemFormat;
        private System.Windows.Forms.DataGridView dataGridViewFunReadCollection;
        private System.Windows.Forms.TabPage tabPageRead;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWriteIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWriteName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWritePlc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWriteFunCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWriteStartAddr;
        private System.Windows.Forms.DataGridViewButtonColumn colWriteCrc;
        private System.Windows.Forms.DataGridView dataGridViewFunWrite;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWriteItemIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWriteItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWriteItemAddr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWriteItemValue;
        private System.Windows.Forms.DataGridViewButtonColumn colWriteItemFormat;
        private System.Windows.Forms.DataGridView dataGridViewFunWriteCollection;
        private System.Windows.Forms.TabPage tabPageWrite;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProtectsIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProtectsName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProtectsReadItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProtectsCondition;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProtectsValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProtectsExtraAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProtectsFill;
        private System.Windows.Forms.DataGridView dataGridViewProtects;
        private System.Windows.Forms.TabPage tabPageProtects;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colThirdName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colThirdAddr;
        private System.Windows.Forms.DataGridViewButtonColumn colThirdFormat;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFill;
        private System.Windows.Forms.DataGridView dataGridViewThirdSysInfo;
        private System.Windows.Forms.TabPage tabPageThirdSysInfo;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Label lblProtoType;
        private System.Windows.Forms.ComboBox comboBoxProtoType;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelProtoType;
        private System.Windows.Forms.Label lblComType;
        private System.Windows.Forms.ComboBox comboBoxComType;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelComType;
        private System.Windows.Forms.Label lblCSType;
        private System.Windows.Forms.ComboBox comboBoxCSType;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCSType;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelIP;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPort;
        private System.Windows.Forms.Label lblDevAddr;
        private System.Windows.Forms.TextBox txtDevAddr;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDevAddr;
        private System.Windows.Forms.Label lblFrameCommInterval;
        private System.Windows.Forms.TextBox txtFrameCommInterval;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFrameCommInterval;
        private System.Windows.Forms.Label lblCommTimeout;
        private System.Windows.Forms.TextBox txtCommTimeout;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCommTimeout;
        private System.Windows.Forms.Label lblRepeactReadNum;
        private System.Windows.Forms.TextBox txtRepeactReadNum;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRepeactReadNum;
        private System.Windows.Forms.Label lblLogicType;
        private System.Windows.Forms.ComboBox comboBoxLogicType;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelLogicType;
        private System.Windows.Forms.Label lblErrMax;
        private System.Windows.Forms.TextBox txtErrMax;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelErrMax;
        private System.Windows.Forms.FlowLayoutPanel panel1;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainerPlcInfo;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItemPlcInfo;
        private DevComponents.DotNetBar.Bar barRight;
        private Steps.AdapterPlcTreeWnd _wnd;
        private System.Windows.Forms.Label lblSelectDev;
        private System.Windows.Forms.ComboBox comboBoxSelectDev;
        private System.Windows.Forms.Label lblLevSyncTimeout;
        private System.Windows.Forms.TextBox txtLevSyncTimeout;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSave;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveAs;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
    }
}
