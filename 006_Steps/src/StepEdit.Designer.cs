namespace Steps
{
    public partial class StepEdit
    {
        private void InitializeComponentPart2()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colBarcodeChl.DefaultCellStyle = dataGridViewCellStyle;
            this.colBarcodeChl.HeaderText = "通道";
            this.colBarcodeChl.Name = "colBarcodeChl";
            this.colBarcodeChl.ReadOnly = true;
            this.colBarcodeChl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBarcodeChl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBarcodeChl.Width = 60;
            // 
            // colBarcode
            // 
            this.colBarcode.ChDoubleLen = false;
            this.colBarcode.HeaderText = "条码";
            this.colBarcode.Name = "colBarcode";
            this.colBarcode.RegexValue = "^\\/:*?\\\"<>|";
            this.colBarcode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBarcode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBarcode.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            this.colBarcode.Width = 120;
            // 
            // colBdmsBarcode
            // 
            this.colBdmsBarcode.HeaderText = "BDMS条码";
            this.colBdmsBarcode.MaxInputLength = 100;
            this.colBdmsBarcode.Name = "colBdmsBarcode";
            this.colBdmsBarcode.RegexValue = "^\\/:*?\\\"<>|";
            this.colBdmsBarcode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBdmsBarcode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBdmsBarcode.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            this.colBdmsBarcode.Width = 120;
            // 
            // colRemark
            // 
            this.colRemark.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colRemark.HeaderText = "备注";
            this.colRemark.MinimumWidth = 100;
            this.colRemark.Name = "colRemark";
            this.colRemark.RegexValue = "^\\/:*?\\\"<>|";
            this.colRemark.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colRemark.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRemark.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // contextMenuStripBarocde
            // 
            this.contextMenuStripBarocde.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStripBarocde.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSelect,
            this.MenuItemCancel,
            this.MenuItemDisplayAllChl,
            this.MenuItemImport,
            this.MenuItemExport,
            this.MenuScanAutoBarcode,
            this.MenuItemBarcodeCopy,
            this.MenuItemBarcodePaste,
            this.MenuItemBarcodeDel});
            this.contextMenuStripBarocde.Name = "contextMenuStripBarocde";
            this.contextMenuStripBarocde.Size = new System.Drawing.Size(149, 202);
            this.contextMenuStripBarocde.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripBarocde_Opening);
            // 
            // MenuItemSelect
            // 
            this.MenuItemSelect.Name = "MenuItemSelect";
            this.MenuItemSelect.Size = new System.Drawing.Size(148, 22);
            this.MenuItemSelect.Text = "选择";
            this.MenuItemSelect.Click += new System.EventHandler(this.MenuItemSelect_Click);
            // 
            // MenuItemCancel   
            // 
            this.MenuItemCancel.Name = "MenuItemCancel";
            this.MenuItemCancel.Size = new System.Drawing.Size(148, 22);
            this.MenuItemCancel.Text = "取消";
            this.MenuItemCancel.Click += new System.EventHandler(this.MenuItemCancel_Click);
            // 
            // MenuItemDisplayAllChl
            // 
            this.MenuItemDisplayAllChl.Name = "MenuItemDisplayAllChl";
            this.MenuItemDisplayAllChl.Size = new System.Drawing.Size(148, 22);
            this.MenuItemDisplayAllChl.Text = "显示所有通道";
            this.MenuItemDisplayAllChl.Click += new System.EventHandler(this.MenuItemDisplayAllChl_Click);
            // 
            // MenuItemImport
            // 
            this.MenuItemImport.Name = "MenuItemImport";
            this.MenuItemImport.Size = new System.Drawing.Size(148, 22);
            this.MenuItemImport.Text = "导入";
            this.MenuItemImport.Click += new System.EventHandler(this.MenuItemImport_Click);
            // 
            // MenuItemExport
            // 
            this.MenuItemExport.Name = "MenuItemExport";
            this.MenuItemExport.Size = new System.Drawing.Size(148, 22);
            this.MenuItemExport.Text = "导出";
            this.MenuItemExport.Click += new System.EventHandler(this.MenuItemExport_Click);
            // 
            // MenuScanAutoBarcode
            // 
            this.MenuScanAutoBarcode.Name = "MenuScanAutoBarcode";
            this.MenuScanAutoBarcode.Size = new System.Drawing.Size(148, 22);
            this.MenuScanAutoBarcode.Text = "批量生成条码";
            this.MenuScanAutoBarcode.Click += new System.EventHandler(this.MenuScanAutoBarcode_Click);
            // 
            // MenuItemBarcodeCopy
            // 
            this.MenuItemBarcodeCopy.Name = "MenuItemBarcodeCopy";
            this.MenuItemBarcodeCopy.Size = new System.Drawing.Size(148, 22);
            this.MenuItemBarcodeCopy.Text = "复制";
            this.MenuItemBarcodeCopy.Click += new System.EventHandler(this.MenuItemBarcodeCopy_Click);
            // 
            // MenuItemBarcodePaste
            // 
            this.MenuItemBarcodePaste.Name = "MenuItemBarcodePaste";
            this.MenuItemBarcodePaste.Size = new System.Drawing.Size(148, 22);
            this.MenuItemBarcodePaste.Text = "粘贴";
            this.MenuItemBarcodePaste.Click += new System.EventHandler(this.MenuItemBarcodePaste_Click);
            // 
            // MenuItemBarcodeDel
            // 
            this.MenuItemBarcodeDel.Name = "MenuItemBarcodeDel";
            this.MenuItemBarcodeDel.Size = new System.Drawing.Size(148, 22);
            this.MenuItemBarcodeDel.Text = "删除";
            this.MenuItemBarcodeDel.Click += new System.EventHandler(this.MenuItemBarcodeDel_Click);
            // 
            // panelDockContainerBackup
            // 
            this.panelDockContainerBackup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.panelDockContainerBackup.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainerBackup.Location = new System.Drawing.Point(3, 26);
            this.panelDockContainerBackup.Name = "panelDockContainerBackup";
            this.panelDockContainerBackup.Size = new System.Drawing.Size(233, 475);
            this.panelDockContainerBackup.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainerBackup.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainerBackup.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainerBackup.Style.GradientAngle = 90;
            this.panelDockContainerBackup.TabIndex = 6;
            // 
            // panelDockContainerDBC
            // 
            this.panelDockContainerDBC.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.panelDockContainerDBC.Controls.Add(this.panelDBC);
            this.panelDockContainerDBC.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainerDBC.Location = new System.Drawing.Point(3, 26);
            this.panelDockContainerDBC.Name = "panelDockContainerDBC";
            this.panelDockContainerDBC.Size = new System.Drawing.Size(233, 475);
            this.panelDockContainerDBC.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainerDBC.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainerDBC.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainerDBC.Style.GradientAngle = 90;
            this.panelDockContainerDBC.TabIndex = 8;
            // 
            // panelDBC
            // 
            this.panelDBC.Controls.Add(this.splitContainerDbc);
            this.panelDBC.Controls.Add(this.btnDBCdetails);
            this.panelDBC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDBC.Location = new System.Drawing.Point(0, 0);
            this.panelDBC.Name = "panelDBC";
            this.panelDBC.Size = new System.Drawing.Size(233, 475);
            this.panelDBC.TabIndex = 0;
            // 
            // splitContainerDbc
            // 
            this.splitContainerDbc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerDbc.Location = new System.Drawing.Point(0, 36);
            this.splitContainerDbc.Name = "splitContainerDbc";
            this.splitContainerDbc.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerDbc.Panel1
            // 
            this.splitContainerDbc.Panel1.Controls.Add(this.panelListDbc);
            // 
            // splitContainerDbc.Panel2
            // 
            this.splitContainerDbc.Panel2.Controls.Add(this.dataGridViewCurDbc);
            this.splitContainerDbc.Size = new System.Drawing.Size(230, 439);
            this.splitContainerDbc.SplitterDistance = 136;
            this.splitContainerDbc.TabIndex = 76;
            // 
            // panelListDbc
            // 
            this.panelListDbc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelListDbc.Controls.Add(this.dataGridViewListDbc);
            this.panelListDbc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelListDbc.Location = new System.Drawing.Point(0, 0);
            this.panelListDbc.Name = "panelListDbc";
            this.panelListDbc.Size = new System.Drawing.Size(230, 136);
            this.panelListDbc.TabIndex = 74;
            // 
            // dataGridViewListDbc
            // 
            this.dataGridViewListDbc.AllowUserToAddRows = false;
            this.dataGridViewListDbc.AllowUserToDeleteRows = false;
            this.dataGridViewListDbc.AllowUserToResizeRows = false;
            this.dataGridViewListDbc.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewListDbc.bIntervalColor = false;
            this.dataGridViewListDbc.bNeedDisableGray = false;
            this.dataGridViewListDbc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewListDbc.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewListDbc.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewListDbc.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewListDbc.ColumnHeadersHeight = 25;
            this.dataGridViewListDbc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewListDbc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDbcType,
            this.colInterfaceId,
            this.colPath,
            this.colListDbcFill});
            this.dataGridViewListDbc.ContextMenuStrip = this.contextMenuStripDelete;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewListDbc.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewListDbc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewListDbc.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewListDbc.EnableCellValueChanged = true;
            this.dataGridViewListDbc.EnableHeadersVisualStyles = false;
            this.dataGridViewListDbc.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewListDbc.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewListDbc.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewListDbc.Name = "dataGridViewListDbc";
            this.dataGridViewListDbc.ReDrawHead = false;
            this.dataGridViewListDbc.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewListDbc.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewListDbc.RowHeadersVisible = false;
            this.dataGridViewListDbc.RowHeadersWidth = 20;
            this.dataGridViewListDbc.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewListDbc.RowTemplate.Height = 25;
            this.dataGridViewListDbc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewListDbc.Size = new System.Drawing.Size(228, 134);
            this.dataGridViewListDbc.TabIndex = 73;
            this.dataGridViewListDbc.VirtualMode = true;
            this.dataGridViewListDbc.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewListDbc_CellClick);
            this.dataGridViewListDbc.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewListDbc_CellValidating);
            this.dataGridViewListDbc.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewListDbc_CellValueNeeded);
            this.dataGridViewListDbc.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewListDbc_CellValuePushed);
            this.dataGridViewListDbc.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewListDbc_Scroll);
            // 
            // colDbcType
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colDbcType.DefaultCellStyle = dataGridViewCellStyle5;
            this.colDbcType.HeaderText = "类型";
            this.colDbcType.Name = "colDbcType";
            this.colDbcType.ReadOnly = true;
            this.colDbcType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDbcType.Width = 45;
            // 
            // colInterfaceId
            // 
            this.colInterfaceId.HeaderText = "接口";
            this.colInterfaceId.Max = 8D;
            this.colInterfaceId.MaxInputLength = 1;
            this.colInterfaceId.Min = 0D;
            this.colInterfaceId.Name = "colInterfaceId";
            this.colInterfaceId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colInterfaceId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colInterfaceId.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colInterfaceId.Width = 45;
            // 
            // colPath
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colPath.DefaultCellStyle = dataGridViewCellStyle6;
            this.colPath.HeaderText = "目录";
            this.colPath.Name = "colPath";
            this.colPath.ReadOnly = true;
            this.colPath.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPath.Width = 200;
            // 
            // colListDbcFill
            // 
            this.colListDbcFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colListDbcFill.HeaderText = "";
            this.colListDbcFill.Name = "colListDbcFill";
            this.colListDbcFill.ReadOnly = true;
            this.colListDbcFill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuStripDelete
            // 
            this.contextMenuStripDelete.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStripDelete.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemDelete});
            this.contextMenuStripDelete.Name = "contextMenuStripDelete";
            this.contextMenuStripDelete.Size = new System.Drawing.Size(101, 26);
            this.contextMenuStripDelete.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDelete_Opening);
            // 
            // MenuItemDelete
            // 
            this.MenuItemDelete.Name = "MenuItemDelete";
            this.MenuItemDelete.Size = new System.Drawing.Size(100, 22);
            this.MenuItemDelete.Text = "删除";
            this.MenuItemDelete.Click += new System.EventHandler(this.MenuItemDelete_Click);
            // 
            // dataGridViewCurDbc
            // 
            this.dataGridViewCurDbc.AllowUserToAddRows = false;
            this.dataGridViewCurDbc.AllowUserToDeleteRows = false;
            this.dataGridViewCurDbc.AllowUserToResizeRows = false;
            this.dataGridViewCurDbc.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewCurDbc.bIntervalColor = false;
            this.dataGridViewCurDbc.bNeedDisableGray = false;
            this.dataGridViewCurDbc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewCurDbc.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCurDbc.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCurDbc.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewCurDbc.ColumnHeadersHeight = 25;
            this.dataGridViewCurDbc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewCurDbc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMsgName,
            this.colSigName,
            this.colSigComment,
            this.colCurDbcFill});
            this.dataGridViewCurDbc.ContextMenuStrip = this.contextMenuStripDelete;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCurDbc.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewCurDbc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCurDbc.EnableCellValueChanged = true;
            this.dataGridViewCurDbc.EnableHeadersVisualStyles = false;
            this.dataGridViewCurDbc.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewCurDbc.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewCurDbc.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewCurDbc.Name = "dataGridViewCurDbc";
            this.dataGridViewCurDbc.ReDrawHead = false;
            this.dataGridViewCurDbc.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCurDbc.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewCurDbc.RowHeadersVisible = false;
            this.dataGridViewCurDbc.RowHeadersWidth = 20;
            this.dataGridViewCurDbc.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewCurDbc.RowTemplate.Height = 25;
            this.dataGridViewCurDbc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCurDbc.Size = new System.Drawing.Size(230, 299);
            this.dataGridViewCurDbc.TabIndex = 75;
            this.dataGridViewCurDbc.VirtualMode = true;
            this.dataGridViewCurDbc.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewCurDbc_CellValueNeeded);
            this.dataGridViewCurDbc.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewCurDbc_Scroll);
            // 
            // colMsgName
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colMsgName.DefaultCellStyle = dataGridViewCellStyle10;
            this.colMsgName.HeaderText = "消息";
            this.colMsgName.Name = "colMsgName";
            this.colMsgName.ReadOnly = true;
            this.colMsgName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMsgName.Width = 80;
            // 
            // colSigName
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colSigName.DefaultCellStyle = dataGridViewCellStyle11;
            this.colSigName.HeaderText = "信号";
            this.colSigName.Name = "colSigName";
            this.colSigName.ReadOnly = true;
            this.colSigName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSigName.Width = 150;
            // 
            // colSigComment
            // 
            this.colSigComment.HeaderText = "注释";
            this.colSigComment.Name = "colSigComment";
            this.colSigComment.ReadOnly = true;
            this.colSigComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCurDbcFill
            // 
            this.colCurDbcFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCurDbcFill.HeaderText = "";
            this.colCurDbcFill.Name = "colCurDbcFill";
            this.colCurDbcFill.ReadOnly = true;
            this.colCurDbcFill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnDBCdetails
            // 
            this.btnDBCdetails.Location = new System.Drawing.Point(9, 4);
            this.btnDBCdetails.Name = "btnDBCdetails";
            this.btnDBCdetails.Size = new System.Drawing.Size(80, 23);
            this.btnDBCdetails.TabIndex = 20;
            this.btnDBCdetails.Text = "DBC编辑";
            this.btnDBCdetails.UseVisualStyleBackColor = true;
            this.btnDBCdetails.Click += new System.EventHandler(this.btnDBCEdit_Click);
            // 
            // panelDockContainerSMBUS
            // 
            this.panelDockContainerSMBUS.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.panelDockContainerSMBUS.Controls.Add(this.panelSMBUS);
            this.panelDockContainerSMBUS.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainerSMBUS.Location = new System.Drawing.Point(3, 26);
            this.panelDockContainerSMBUS.Name = "panelDockContainerSMBUS";
            this.panelDockContainerSMBUS.Size = new System.Drawing.Size(233, 475);
            this.panelDockContainerSMBUS.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainerSMBUS.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainerSMBUS.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainerSMBUS.Style.GradientAngle = 90;
            this.panelDockContainerSMBUS.TabIndex = 10;
            // 
            // panelSMBUS
            // 
            this.panelSMBUS.Controls.Add(this.txtFileNameSMBUS);
            this.panelSMBUS.Controls.Add(this.labFileNameSMBUS);
            this.panelSMBUS.Controls.Add(this.btnEditSMBUS);
            this.panelSMBUS.Controls.Add(this.txtDirSMBUS);
            this.panelSMBUS.Controls.Add(this.labDirSMBUS);
            this.panelSMBUS.Controls.Add(this.dataGridViewSMBUS);
            this.panelSMBUS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSMBUS.Location = new System.Drawing.Point(0, 0);
            this.panelSMBUS.Name = "panelSMBUS";
            this.panelSMBUS.Size = new System.Drawing.Size(233, 475);
            this.panelSMBUS.TabIndex = 1;
            // 
            // txtFileNameSMBUS
            // 
            this.txtFileNameSMBUS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right )));
            this.txtFileNameSMBUS.Location = new System.Drawing.Point(64, 42);
            this.txtFileNameSMBUS.Name = "txtFileNameSMBUS";
            this.txtFileNameSMBUS.ReadOnly = true;
            this.txtFileNameSMBUS.Size = new System.Drawing.Size(162, 21);
            this.txtFileNameSMBUS.TabIndex = 23;
            // 
            // labFileNameSMBUS
            // 
            this.labFileNameSMBUS.AutoSize = true;
            this.labFileNameSMBUS.Location = new System.Drawing.Point(7, 46);
            this.labFileNameSMBUS.Name = "labFileNameSMBUS";
            this.labFileNameSMBUS.Size = new System.Drawing.Size(41, 12);
            this.labFileNameSMBUS.TabIndex = 22;
            this.labFileNameSMBUS.Text = "文件名";
            // 
            // btnEditSMBUS
            // 
            this.btnEditSMBUS.Location = new System.Drawing.Point(7, 70);
            this.btnEditSMBUS.Name = "btnEditSMBUS";
            this.btnEditSMBUS.Size = new System.Drawing.Size(80, 23);
            this.btnEditSMBUS.TabIndex = 20;
            this.btnEditSMBUS.Text = "SMBUS编辑";
            this.btnEditSMBUS.UseVisualStyleBackColor = true;
            this.btnEditSMBUS.Click += new System.EventHandler(this.btnEditSMBUS_Click);
            // 
            // txtDirSMBUS
            // 
            this.txtDirSMBUS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right )));
            this.txtDirSMBUS.Location = new System.Drawing.Point(64, 12);
            this.txtDirSMBUS.Name = "txtDirSMBUS";
            this.txtDirSMBUS.ReadOnly = true;
            this.txtDirSMBUS.Size = new System.Drawing.Size(162, 21);
            this.txtDirSMBUS.TabIndex = 11;
            // 
            // labDirSMBUS
            // 
            this.labDirSMBUS.AutoSize = true;
            this.labDirSMBUS.Location = new System.Drawing.Point(7, 16);
            this.labDirSMBUS.Name = "labDirSMBUS";
            this.labDirSMBUS.Size = new System.Drawing.Size(29, 12);
            this.labDirSMBUS.TabIndex = 10;
            this.labDirSMBUS.Text = "目录";
            // 
            // dataGridViewSMBUS
            // 
            this.dataGridViewSMBUS.AllowUserToAddRows = false;
            this.dataGridViewSMBUS.AllowUserToResizeRows = false;
            this.dataGridViewSMBUS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewSMBUS.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewSMBUS.bIntervalColor = false;
            this.dataGridViewSMBUS.bNeedDisableGray = false;
            this.dataGridViewSMBUS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewSMBUS.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSMBUS.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle13.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSMBUS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewSMBUS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSMBUS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChipName,
            this.colRegisterName,
            this.colRegisterAdrress,
            this.colBitName,
            this.colBitComment,
            this.colSmbusFill});
            this.dataGridViewSMBUS.ContextMenuStrip = this.contextMenuStripDelete;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSMBUS.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewSMBUS.EnableCellValueChanged = true;
            this.dataGridViewSMBUS.EnableHeadersVisualStyles = false;
            this.dataGridViewSMBUS.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewSMBUS.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewSMBUS.Location = new System.Drawing.Point(4, 100);
            this.dataGridViewSMBUS.Name = "dataGridViewSMBUS";
            this.dataGridViewSMBUS.ReDrawHead = false;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridViewSMBUS.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewSMBUS.RowHeadersVisible = false;
            this.dataGridViewSMBUS.RowTemplate.Height = 23;
            this.dataGridViewSMBUS.Size = new System.Drawing.Size(224, 370);
            this.dataGridViewSMBUS.TabIndex = 1;
            this.dataGridViewSMBUS.VirtualMode = true;
            this.dataGridViewSMBUS.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewSMBUS_CellValueNeeded);
            this.dataGridViewSMBUS.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewSMBUS_Scroll);
            // 
            // colChipName
            // 
            this.colChipName.HeaderText = "芯片名";
            this.colChipName.Name = "colChipName";
            this.colChipName.ReadOnly = true;
            this.colChipName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colRegisterName
            // 
            this.colRegisterName.HeaderText = "寄存器名";
            this.colRegisterName.Name = "colRegisterName";
            this.colRegisterName.ReadOnly = true;
            this.colRegisterName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRegisterName.Width = 80;
            // 
            // colRegisterAdrress
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colRegisterAdrress.DefaultCellStyle = dataGridViewCellStyle16;
            this.colRegisterAdrress.HeaderText = "寄存器地址";
            this.colRegisterAdrress.Name = "colRegisterAdrress";
            this.colRegisterAdrress.ReadOnly = true;
            this.colRegisterAdrress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRegisterAdrress.Width = 110;
            // 
            // colBitName
            // 
            this.colBitName.HeaderText = "位名";
            this.colBitName.Name = "colBitName";
            this.colBitName.ReadOnly = true;
            this.colBitName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colBitComment
            // 
            this.colBitComment.HeaderText = "位注释";
            this.colBitComment.Name = "colBitComment";
            this.colBitComment.ReadOnly = true;
            this.colBitComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSmbusFill
            // 
            this.colSmbusFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSmbusFill.HeaderText = "";
            this.colSmbusFill.MinimumWidth = 3;
            this.colSmbusFill.Name = "colSmbusFill";
            this.colSmbusFill.ReadOnly = true;
            this.colSmbusFill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panelDockContainerAdapter
            // 
            this.panelDockContainerAdapter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.panelDockContainerAdapter.Controls.Add(this.panelAdapter);
            this.panelDockContainerAdapter.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainerAdapter.Location = new System.Drawing.Point(3, 26);
            this.panelDockContainerAdapter.Name = "panelDockContainerAdapter";
            this.panelDockContainerAdapter.Size = new System.Drawing.Size(233, 475);
            this.panelDockContainerAdapter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainerAdapter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainerAdapter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainerAdapter.Style.GradientAngle = 90;
            this.panelDockContainerAdapter.TabIndex = 10;
            // 
            // panelAdapter
            // 
            this.panelAdapter.Controls.Add(this.btnDeleteAdapterConf);
            this.panelAdapter.Controls.Add(this.btnImportAdapterConf);
            this.panelAdapter.Controls.Add(this.splitContainerAdapter);
            this.panelAdapter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAdapter.Location = new System.Drawing.Point(0, 0);
            this.panelAdapter.Name = "panelAdapter";
            this.panelAdapter.Size = new System.Drawing.Size(233, 475);
            this.panelAdapter.TabIndex = 1;
            // 
            // btnDeleteAdapterConf
            // 
            this.btnDeleteAdapterConf.Location = new System.Drawing.Point(132, 4);
            this.btnDeleteAdapterConf.Name = "btnDeleteAdapterConf";
            this.btnDeleteAdapterConf.Size = new System.Drawing.Size(80, 23);
            this.btnDeleteAdapterConf.TabIndex = 79;
            this.btnDeleteAdapterConf.Text = "删除";
            this.btnDeleteAdapterConf.UseVisualStyleBackColor = true;
            this.btnDeleteAdapterConf.Click += new System.EventHandler(this.btnDeleteAdapterConf_Click);
            // 
            // btnImportAdapterConf
            // 
            this.btnImportAdapterConf.Location = new System.Drawing.Point(9, 4);
            this.btnImportAdapterConf.Name = "btnImportAdapterConf";
            this.btnImportAdapterConf.Size = new System.Drawing.Size(80, 23);
            this.btnImportAdapterConf.TabIndex = 78;
            this.btnImportAdapterConf.Text = "导入";
            this.btnImportAdapterConf.UseVisualStyleBackColor = true;
            this.btnImportAdapterConf.Click += new System.EventHandler(this.btnImportAdapterConf_Click);
            // 
            // splitContainerAdapter
            // 
            this.splitContainerAdapter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerAdapter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerAdapter.Location = new System.Drawing.Point(0, 36);
            this.splitContainerAdapter.Name = "splitContainerAdapter";
            this.splitContainerAdapter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerAdapter.Panel1
            // 
            this.splitContainerAdapter.Panel1.Controls.Add(this.lblRead);
            this.splitContainerAdapter.Panel1.Controls.Add(this.dataGridViewAdapterRead);
            // 
            // splitContainerAdapter.Panel2
            // 
            this.splitContainerAdapter.Panel2.Controls.Add(this.lblWrite);
            this.splitContainerAdapter.Panel2.Controls.Add(this.dataGridViewAdapterWrite);
            this.splitContainerAdapter.Size = new System.Drawing.Size(233, 439);
            this.splitContainerAdapter.SplitterDistance = 239;
            this.splitContainerAdapter.TabIndex = 77;
            // 
            // lblRead
            // 
            this.lblRead.AutoSize = true;
            this.lblRead.Location = new System.Drawing.Point(7, 6);
            this.lblRead.Name = "lblRead";
            this.lblRead.Size = new System.Drawing.Size(17, 12);
            this.lblRead.TabIndex = 89;
            this.lblRead.Text = "读";
            // 
            // dataGridViewAdapterRead
            // 
            this.dataGridViewAdapterRead.AllowUserToAddRows = false;
            this.dataGridViewAdapterRead.AllowUserToDeleteRows = false;
            this.dataGridViewAdapterRead.AllowUserToResizeRows = false;
            this.dataGridViewAdapterRead.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewAdapterRead.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewAdapterRead.bIntervalColor = false;
            this.dataGridViewAdapterRead.bNeedDisableGray = false;
            this.dataGridViewAdapterRead.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewAdapterRead.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdapterRead.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle17.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdapterRead.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.dataGridViewAdapterRead.ColumnHeadersHeight = 25;
            this.dataGridViewAdapterRead.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewAdapterRead.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAdapterReadIndex,
            this.colAdapterReadPlc,
            this.colAdapterReadLevel,
            this.colAdapterReadName});
            this.dataGridViewAdapterRead.ContextMenuStrip = this.contextMenuStripDelete;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAdapterRead.DefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewAdapterRead.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewAdapterRead.EnableCellValueChanged = true;
            this.dataGridViewAdapterRead.EnableHeadersVisualStyles = false;
            this.dataGridViewAdapterRead.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewAdapterRead.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewAdapterRead.Location = new System.Drawing.Point(1, 24);
            this.dataGridViewAdapterRead.Name = "dataGridViewAdapterRead";
            this.dataGridViewAdapterRead.ReadOnly = true;
            this.dataGridViewAdapterRead.ReDrawHead = false;
            this.dataGridViewAdapterRead.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdapterRead.RowHeadersDefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewAdapterRead.RowHeadersVisible = false;
            this.dataGridViewAdapterRead.RowHeadersWidth = 20;
            this.dataGridViewAdapterRead.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewAdapterRead.RowTemplate.Height = 25;
            this.dataGridViewAdapterRead.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAdapterRead.Size = new System.Drawing.Size(228, 212);
            this.dataGridViewAdapterRead.TabIndex = 73;
            this.dataGridViewAdapterRead.VirtualMode = true;
            this.dataGridViewAdapterRead.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewAdapterRead_CellValueNeeded);
            this.dataGridViewAdapterRead.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAdapterRead_DataError);
            // 
            // colAdapterReadIndex
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAdapterReadIndex.DefaultCellStyle = dataGridViewCellStyle20;
            this.colAdapterReadIndex.HeaderText = "#";
            this.colAdapterReadIndex.Name = "colAdapterReadIndex";
            this.colAdapterReadIndex.ReadOnly = true;
            this.colAdapterReadIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdapterReadIndex.Width = 40;
            // 
            // colAdapterReadPlc
            // 
            this.colAdapterReadPlc.HeaderText = "PLC";
            this.colAdapterReadPlc.Name = "colAdapterReadPlc";
            this.colAdapterReadPlc.ReadOnly = true;
            this.colAdapterReadPlc.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAdapterReadPlc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdapterReadPlc.Width = 45;
            // 
            // colAdapterReadLevel
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAdapterReadLevel.DefaultCellStyle = dataGridViewCellStyle21;
            this.colAdapterReadLevel.HeaderText = "层号";
            this.colAdapterReadLevel.Name = "colAdapterReadLevel";
            this.colAdapterReadLevel.ReadOnly = true;
            this.colAdapterReadLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdapterReadLevel.Width = 60;
            // 
            // colAdapterReadName
            // 
            this.colAdapterReadName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colAdapterReadName.HeaderText = "名称";
            this.colAdapterReadName.Name = "colAdapterReadName";
            this.colAdapterReadName.ReadOnly = true;
            this.colAdapterReadName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblWrite
            // 
            this.lblWrite.AutoSize = true;
            this.lblWrite.Location = new System.Drawing.Point(7, 6);
            this.lblWrite.Name = "lblWrite";
            this.lblWrite.Size = new System.Drawing.Size(17, 12);
            this.lblWrite.TabIndex = 90;
            this.lblWrite.Text = "写";
            // 
            // dataGridViewAdapterWrite
            // 
            this.dataGridViewAdapterWrite.AllowUserToAddRows = false;
            this.dataGridViewAdapterWrite.AllowUserToDeleteRows = false;
            this.dataGridViewAdapterWrite.AllowUserToResizeRows = false;
            this.dataGridViewAdapterWrite.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewAdapterWrite.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewAdapterWrite.bIntervalColor = false;
            this.dataGridViewAdapterWrite.bNeedDisableGray = false;
            this.dataGridViewAdapterWrite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewAdapterWrite.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdapterWrite.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle22.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdapterWrite.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewAdapterWrite.ColumnHeadersHeight = 25;
            this.dataGridViewAdapterWrite.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewAdapterWrite.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAdapterWriteIndex,
            this.colAdapterWritePlc,
            this.colAdapterWriteName});
            this.dataGridViewAdapterWrite.ContextMenuStrip = this.contextMenuStripDelete;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAdapterWrite.DefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridViewAdapterWrite.EnableCellValueChanged = true;
            this.dataGridViewAdapterWrite.EnableHeadersVisualStyles = false;
            this.dataGridViewAdapterWrite.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewAdapterWrite.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewAdapterWrite.Location = new System.Drawing.Point(1, 24);
            this.dataGridViewAdapterWrite.Name = "dataGridViewAdapterWrite";
            this.dataGridViewAdapterWrite.ReadOnly = true;
            this.dataGridViewAdapterWrite.ReDrawHead = false;
            this.dataGridViewAdapterWrite.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdapterWrite.RowHeadersDefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewAdapterWrite.RowHeadersVisible = false;
            this.dataGridViewAdapterWrite.RowHeadersWidth = 20;
            this.dataGridViewAdapterWrite.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewAdapterWrite.RowTemplate.Height = 25;
            this.dataGridViewAdapterWrite.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAdapterWrite.Size = new System.Drawing.Size(228, 169);
            this.dataGridViewAdapterWrite.TabIndex = 75;
            this.dataGridViewAdapterWrite.VirtualMode = true;
            this.dataGridViewAdapterWrite.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewAdapterWrite_CellValueNeeded);
            this.dataGridViewAdapterWrite.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAdapterWrite_DataError);
            // 
            // colAdapterWriteIndex
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAdapterWriteIndex.DefaultCellStyle = dataGridViewCellStyle25;
            this.colAdapterWriteIndex.HeaderText = "#";
            this.colAdapterWriteIndex.Name = "colAdapterWriteIndex";
            this.colAdapterWriteIndex.ReadOnly = true;
            this.colAdapterWriteIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdapterWriteIndex.Width = 40;
            // 
            // colAdapterWritePlc
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colAdapterWritePlc.DefaultCellStyle = dataGridViewCellStyle26;
            this.colAdapterWritePlc.HeaderText = "PLC";
            this.colAdapterWritePlc.Name = "colAdapterWritePlc";
            this.colAdapterWritePlc.ReadOnly = true;
            this.colAdapterWritePlc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdapterWritePlc.Width = 50;
            // 
            // colAdapterWriteName
            // 
            this.colAdapterWriteName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colAdapterWriteName.HeaderText = "名称";
            this.colAdapterWriteName.Name = "colAdapterWriteName";
            this.colAdapterWriteName.ReadOnly = true;
            this.colAdapterWriteName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dockContainerItemStepManager
            // 
            this.dockContainerItemStepManager.Control = this.panelDockContainerStepManager;
            this.dockContainerItemStepManager.DefaultFloatingSize = new System.Drawing.Size(193, 290);
            this.dockContainerItemStepManager.GlobalItem = true;
            this.dockContainerItemStepManager.GlobalName = "TaskPane3";
            this.dockContainerItemStepManager.Name = "dockContainerItemStepManager";
            this.dockContainerItemStepManager.Text = "工步管理";
        }
    }
}
