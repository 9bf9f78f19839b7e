namespace Steps
{
    partial class ViewRemark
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewRemark));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btOK = new System.Windows.Forms.Button();
            this.lblCycEnd = new System.Windows.Forms.Label();
            this.lblCycStart = new System.Windows.Forms.Label();
            this.lblBatchEnd = new System.Windows.Forms.Label();
            this.lblBatchStart = new System.Windows.Forms.Label();
            this.lblTypeEnd = new System.Windows.Forms.Label();
            this.lblTypeStart = new System.Windows.Forms.Label();
            this.lblCyc = new System.Windows.Forms.Label();
            this.lblBatch = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.lblTemp = new System.Windows.Forms.Label();
            this.groupPRIRALORConfig = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.txtBatchEnd = new CommonCtrl.LimitTextBox();
            this.txtTypeEnd = new CommonCtrl.LimitTextBox();
            this.txtData = new CommonCtrl.LimitTextBox();
            this.txtBatchStart = new CommonCtrl.LimitTextBox();
            this.txtTemp = new CommonCtrl.LimitTextBox();
            this.txtCycStart = new CommonCtrl.LimitTextBox();
            this.txtTypeStart = new CommonCtrl.LimitTextBox();
            this.txtCycEnd = new CommonCtrl.LimitTextBox();
            this.dataGridViewRemark = new CommonCtrl.DataGridViewNF();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.ColRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSplit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupPRIRALORConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRemark)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(412, 234);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Visible = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // lblCycEnd
            // 
            this.lblCycEnd.AutoSize = true;
            this.lblCycEnd.Location = new System.Drawing.Point(193, 76);
            this.lblCycEnd.Name = "lblCycEnd";
            this.lblCycEnd.Size = new System.Drawing.Size(29, 12);
            this.lblCycEnd.TabIndex = 35;
            this.lblCycEnd.Text = "终点";
            // 
            // lblCycStart
            // 
            this.lblCycStart.AutoSize = true;
            this.lblCycStart.Location = new System.Drawing.Point(64, 76);
            this.lblCycStart.Name = "lblCycStart";
            this.lblCycStart.Size = new System.Drawing.Size(29, 12);
            this.lblCycStart.TabIndex = 33;
            this.lblCycStart.Text = "起点";
            // 
            // lblBatchEnd
            // 
            this.lblBatchEnd.AutoSize = true;
            this.lblBatchEnd.Location = new System.Drawing.Point(193, 47);
            this.lblBatchEnd.Name = "lblBatchEnd";
            this.lblBatchEnd.Size = new System.Drawing.Size(29, 12);
            this.lblBatchEnd.TabIndex = 31;
            this.lblBatchEnd.Text = "终点";
            // 
            // lblBatchStart
            // 
            this.lblBatchStart.AutoSize = true;
            this.lblBatchStart.Location = new System.Drawing.Point(64, 47);
            this.lblBatchStart.Name = "lblBatchStart";
            this.lblBatchStart.Size = new System.Drawing.Size(29, 12);
            this.lblBatchStart.TabIndex = 29;
            this.lblBatchStart.Text = "起点";
            // 
            // lblTypeEnd
            // 
            this.lblTypeEnd.AutoSize = true;
            this.lblTypeEnd.Location = new System.Drawing.Point(193, 18);
            this.lblTypeEnd.Name = "lblTypeEnd";
            this.lblTypeEnd.Size = new System.Drawing.Size(29, 12);
            this.lblTypeEnd.TabIndex = 27;
            this.lblTypeEnd.Text = "终点";
            // 
            // lblTypeStart
            // 
            this.lblTypeStart.AutoSize = true;
            this.lblTypeStart.Location = new System.Drawing.Point(64, 18);
            this.lblTypeStart.Name = "lblTypeStart";
            this.lblTypeStart.Size = new System.Drawing.Size(29, 12);
            this.lblTypeStart.TabIndex = 25;
            this.lblTypeStart.Text = "起点";
            // 
            // lblCyc
            // 
            this.lblCyc.AutoSize = true;
            this.lblCyc.Location = new System.Drawing.Point(6, 76);
            this.lblCyc.Name = "lblCyc";
            this.lblCyc.Size = new System.Drawing.Size(29, 12);
            this.lblCyc.TabIndex = 24;
            this.lblCyc.Text = "周别";
            // 
            // lblBatch
            // 
            this.lblBatch.AutoSize = true;
            this.lblBatch.Location = new System.Drawing.Point(6, 47);
            this.lblBatch.Name = "lblBatch";
            this.lblBatch.Size = new System.Drawing.Size(29, 12);
            this.lblBatch.TabIndex = 23;
            this.lblBatch.Text = "批号";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(6, 18);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(29, 12);
            this.lblType.TabIndex = 22;
            this.lblType.Text = "型号";
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(323, 47);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(53, 12);
            this.lblData.TabIndex = 37;
            this.lblData.Text = "汇总标识";
            // 
            // lblTemp
            // 
            this.lblTemp.AutoSize = true;
            this.lblTemp.Location = new System.Drawing.Point(323, 18);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(29, 12);
            this.lblTemp.TabIndex = 38;
            this.lblTemp.Text = "温度";
            // 
            // groupPRIRALORConfig
            // 
            this.groupPRIRALORConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPRIRALORConfig.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPRIRALORConfig.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPRIRALORConfig.Controls.Add(this.txtBatchEnd);
            this.groupPRIRALORConfig.Controls.Add(this.txtTypeEnd);
            this.groupPRIRALORConfig.Controls.Add(this.txtData);
            this.groupPRIRALORConfig.Controls.Add(this.lblBatchEnd);
            this.groupPRIRALORConfig.Controls.Add(this.lblType);
            this.groupPRIRALORConfig.Controls.Add(this.txtBatchStart);
            this.groupPRIRALORConfig.Controls.Add(this.txtTemp);
            this.groupPRIRALORConfig.Controls.Add(this.lblBatchStart);
            this.groupPRIRALORConfig.Controls.Add(this.lblBatch);
            this.groupPRIRALORConfig.Controls.Add(this.lblCycStart);
            this.groupPRIRALORConfig.Controls.Add(this.lblTemp);
            this.groupPRIRALORConfig.Controls.Add(this.txtCycStart);
            this.groupPRIRALORConfig.Controls.Add(this.lblCyc);
            this.groupPRIRALORConfig.Controls.Add(this.lblTypeEnd);
            this.groupPRIRALORConfig.Controls.Add(this.lblData);
            this.groupPRIRALORConfig.Controls.Add(this.lblCycEnd);
            this.groupPRIRALORConfig.Controls.Add(this.lblTypeStart);
            this.groupPRIRALORConfig.Controls.Add(this.txtTypeStart);
            this.groupPRIRALORConfig.Controls.Add(this.txtCycEnd);
            this.groupPRIRALORConfig.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPRIRALORConfig.DrawTitleBox = false;
            this.groupPRIRALORConfig.Location = new System.Drawing.Point(7, 103);
            this.groupPRIRALORConfig.Name = "groupPRIRALORConfig";
            this.groupPRIRALORConfig.Size = new System.Drawing.Size(483, 125);
            this.groupPRIRALORConfig.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupPRIRALORConfig.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupPRIRALORConfig.Style.BackColorGradientAngle = 90;
            this.groupPRIRALORConfig.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPRIRALORConfig.Style.BorderBottomWidth = 1;
            this.groupPRIRALORConfig.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPRIRALORConfig.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPRIRALORConfig.Style.BorderLeftWidth = 1;
            this.groupPRIRALORConfig.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPRIRALORConfig.Style.BorderRightWidth = 1;
            this.groupPRIRALORConfig.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPRIRALORConfig.Style.BorderTopWidth = 1;
            this.groupPRIRALORConfig.Style.CornerDiameter = 4;
            this.groupPRIRALORConfig.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPRIRALORConfig.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPRIRALORConfig.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPRIRALORConfig.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPRIRALORConfig.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPRIRALORConfig.TabIndex = 42;
            this.groupPRIRALORConfig.Visible = false;
            // 
            // txtBatchEnd
            // 
            this.txtBatchEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtBatchEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBatchEnd.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtBatchEnd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtBatchEnd.Location = new System.Drawing.Point(228, 42);
            this.txtBatchEnd.Name = "txtBatchEnd";
            this.txtBatchEnd.Size = new System.Drawing.Size(71, 23);
            this.txtBatchEnd.TabIndex = 32;
            this.txtBatchEnd.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtBatchEnd.TextEncode")));
            // 
            // txtTypeEnd
            // 
            this.txtTypeEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtTypeEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTypeEnd.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtTypeEnd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtTypeEnd.Location = new System.Drawing.Point(228, 13);
            this.txtTypeEnd.Name = "txtTypeEnd";
            this.txtTypeEnd.Size = new System.Drawing.Size(71, 23);
            this.txtTypeEnd.TabIndex = 28;
            this.txtTypeEnd.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTypeEnd.TextEncode")));
            // 
            // txtData
            // 
            this.txtData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtData.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtData.Location = new System.Drawing.Point(400, 42);
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(71, 23);
            this.txtData.TabIndex = 40;
            this.txtData.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtData.TextEncode")));
            // 
            // txtBatchStart
            // 
            this.txtBatchStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtBatchStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBatchStart.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtBatchStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtBatchStart.Location = new System.Drawing.Point(110, 42);
            this.txtBatchStart.Name = "txtBatchStart";
            this.txtBatchStart.Size = new System.Drawing.Size(71, 23);
            this.txtBatchStart.TabIndex = 30;
            this.txtBatchStart.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtBatchStart.TextEncode")));
            // 
            // txtTemp
            // 
            this.txtTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTemp.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtTemp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtTemp.Location = new System.Drawing.Point(400, 13);
            this.txtTemp.Name = "txtTemp";
            this.txtTemp.Size = new System.Drawing.Size(71, 23);
            this.txtTemp.TabIndex = 39;
            this.txtTemp.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTemp.TextEncode")));
            // 
            // txtCycStart
            // 
            this.txtCycStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCycStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCycStart.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCycStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCycStart.Location = new System.Drawing.Point(110, 71);
            this.txtCycStart.Name = "txtCycStart";
            this.txtCycStart.Size = new System.Drawing.Size(71, 23);
            this.txtCycStart.TabIndex = 34;
            this.txtCycStart.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCycStart.TextEncode")));
            // 
            // txtTypeStart
            // 
            this.txtTypeStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtTypeStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTypeStart.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtTypeStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtTypeStart.Location = new System.Drawing.Point(110, 13);
            this.txtTypeStart.Name = "txtTypeStart";
            this.txtTypeStart.Size = new System.Drawing.Size(71, 23);
            this.txtTypeStart.TabIndex = 26;
            this.txtTypeStart.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTypeStart.TextEncode")));
            // 
            // txtCycEnd
            // 
            this.txtCycEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCycEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCycEnd.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCycEnd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCycEnd.Location = new System.Drawing.Point(228, 71);
            this.txtCycEnd.Name = "txtCycEnd";
            this.txtCycEnd.Size = new System.Drawing.Size(71, 23);
            this.txtCycEnd.TabIndex = 36;
            this.txtCycEnd.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCycEnd.TextEncode")));
            // 
            // dataGridViewRemark
            // 
            this.dataGridViewRemark.AllowUserToAddRows = false;
            this.dataGridViewRemark.AllowUserToDeleteRows = false;
            this.dataGridViewRemark.AllowUserToResizeRows = false;
            this.dataGridViewRemark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRemark.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewRemark.bIntervalColor = false;
            this.dataGridViewRemark.bNeedDisableGray = false;
            this.dataGridViewRemark.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewRemark.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRemark.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRemark.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewRemark.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRemark.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRemark,
            this.ColValue,
            this.ColSplit});
            this.dataGridViewRemark.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewRemark.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewRemark.EnableCellValueChanged = true;
            this.dataGridViewRemark.EnableHeadersVisualStyles = false;
            this.dataGridViewRemark.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewRemark.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewRemark.Location = new System.Drawing.Point(7, 0);
            this.dataGridViewRemark.Name = "dataGridViewRemark";
            this.dataGridViewRemark.ReDrawHead = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRemark.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewRemark.RowHeadersVisible = false;
            this.dataGridViewRemark.RowTemplate.Height = 23;
            this.dataGridViewRemark.Size = new System.Drawing.Size(483, 97);
            this.dataGridViewRemark.TabIndex = 0;
            this.dataGridViewRemark.CurrentCellChanged += new System.EventHandler(this.DataGridView1_CurrentCellChanged);
            this.dataGridViewRemark.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewRemark_EditingControlShowing);
            this.dataGridViewRemark.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridViewRemark_KeyPress);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemDel});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // ToolStripMenuItemDel
            // 
            this.ToolStripMenuItemDel.Name = "ToolStripMenuItemDel";
            this.ToolStripMenuItemDel.Size = new System.Drawing.Size(100, 22);
            this.ToolStripMenuItemDel.Text = "删除";
            this.ToolStripMenuItemDel.Click += new System.EventHandler(this.ToolStripMenuItemDel_Click);
            // 
            // ColRemark
            // 
            this.ColRemark.HeaderText = "备注属性";
            this.ColRemark.Name = "ColRemark";
            this.ColRemark.ReadOnly = true;
            this.ColRemark.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColValue
            // 
            this.ColValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValue.HeaderText = "值";
            this.ColValue.Name = "ColValue";
            this.ColValue.ReadOnly = true;
            this.ColValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSplit
            // 
            this.ColSplit.HeaderText = "分隔符号";
            this.ColSplit.Name = "ColSplit";
            this.ColSplit.ReadOnly = true;
            this.ColSplit.Visible = false;
            // 
            // ViewRemark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 261);
            this.Controls.Add(this.groupPRIRALORConfig);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.dataGridViewRemark);
            this.Name = "ViewRemark";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "备注";
            this.Load += new System.EventHandler(this.ViewRemark_Load);
            this.groupPRIRALORConfig.ResumeLayout(false);
            this.groupPRIRALORConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRemark)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CommonCtrl.DataGridViewNF dataGridViewRemark;
        private System.Windows.Forms.Button btOK;
        private CommonCtrl.LimitTextBox txtCycEnd;
        private System.Windows.Forms.Label lblCycEnd;
        private CommonCtrl.LimitTextBox txtCycStart;
        private System.Windows.Forms.Label lblCycStart;
        private CommonCtrl.LimitTextBox txtBatchEnd;
        private System.Windows.Forms.Label lblBatchEnd;
        private CommonCtrl.LimitTextBox txtBatchStart;
        private System.Windows.Forms.Label lblBatchStart;
        private CommonCtrl.LimitTextBox txtTypeEnd;
        private System.Windows.Forms.Label lblTypeEnd;
        private CommonCtrl.LimitTextBox txtTypeStart;
        private System.Windows.Forms.Label lblTypeStart;
        private System.Windows.Forms.Label lblCyc;
        private System.Windows.Forms.Label lblBatch;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.Label lblTemp;
        private CommonCtrl.LimitTextBox txtTemp;
        private CommonCtrl.LimitTextBox txtData;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPRIRALORConfig;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRemark;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSplit;
    }
}
