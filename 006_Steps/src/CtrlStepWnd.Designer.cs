namespace Steps
{
    partial class CtrlStepWnd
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlStepWnd));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblCtrlType = new DevComponents.DotNetBar.LabelX();
            this.comboBoxCtrlType = new System.Windows.Forms.ComboBox();
            this.comboBoxVacuumType = new System.Windows.Forms.ComboBox();
            this.comboBoxVacuumStyle = new System.Windows.Forms.ComboBox();
            this.lblVacuumType = new DevComponents.DotNetBar.LabelX();
            this.lblVacuumStyle = new DevComponents.DotNetBar.LabelX();
            this.lblValue = new DevComponents.DotNetBar.LabelX();
            this.lblOpenTime = new DevComponents.DotNetBar.LabelX();
            this.lblCloseTime = new DevComponents.DotNetBar.LabelX();
            this.comboBoxChlStatus = new System.Windows.Forms.ComboBox();
            this.lblChlStatus = new DevComponents.DotNetBar.LabelX();
            this.lblPolarStatus = new DevComponents.DotNetBar.LabelX();
            this.comboBoxPolar = new System.Windows.Forms.ComboBox();
            this.lblWhetherUsing = new DevComponents.DotNetBar.LabelX();
            this.comboBoxWhetherUsing = new System.Windows.Forms.ComboBox();
            this.labCanData = new DevComponents.DotNetBar.LabelX();
            this.lblOcvTestMode = new DevComponents.DotNetBar.LabelX();
            this.panelOcvTestMode = new System.Windows.Forms.Panel();
            this.cbOcv2 = new System.Windows.Forms.CheckBox();
            this.cbOcv1 = new System.Windows.Forms.CheckBox();
            this.dataGridViewEnvironment = new CommonCtrl.DataGridViewNF();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.dataGridViewCanData = new CommonCtrl.DataGridViewNF();
            this.colDbcData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCloseTime = new CommonCtrl.LimitTextBox();
            this.txtOpenTime = new CommonCtrl.LimitTextBox();
            this.txtValue = new CommonCtrl.LimitTextBox();
            this.dataGridViewAdapterWriteFun = new CommonCtrl.DataGridViewNF();
            this.colFunName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colAdapterWriteFunValue = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.panelOcvTestMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEnvironment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCanData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAdapterWriteFun)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(226, 651);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(88, 651);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblCtrlType
            // 
            // 
            // 
            // 
            this.lblCtrlType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCtrlType.Location = new System.Drawing.Point(29, 20);
            this.lblCtrlType.Name = "lblCtrlType";
            this.lblCtrlType.Size = new System.Drawing.Size(141, 30);
            this.lblCtrlType.TabIndex = 7;
            this.lblCtrlType.Text = "控制类型：";
            this.lblCtrlType.WordWrap = true;
            // 
            // comboBoxCtrlType
            // 
            this.comboBoxCtrlType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCtrlType.FormattingEnabled = true;
            this.comboBoxCtrlType.ItemHeight = 12;
            this.comboBoxCtrlType.Location = new System.Drawing.Point(176, 25);
            this.comboBoxCtrlType.Name = "comboBoxCtrlType";
            this.comboBoxCtrlType.Size = new System.Drawing.Size(169, 20);
            this.comboBoxCtrlType.TabIndex = 8;
            this.comboBoxCtrlType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCtrlType_SelectedIndexChanged);
            // 
            // comboBoxVacuumType
            // 
            this.comboBoxVacuumType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVacuumType.FormattingEnabled = true;
            this.comboBoxVacuumType.ItemHeight = 12;
            this.comboBoxVacuumType.Location = new System.Drawing.Point(176, 60);
            this.comboBoxVacuumType.Name = "comboBoxVacuumType";
            this.comboBoxVacuumType.Size = new System.Drawing.Size(169, 20);
            this.comboBoxVacuumType.TabIndex = 11;
            this.comboBoxVacuumType.SelectedIndexChanged += new System.EventHandler(this.comboBoxVacuumType_SelectedIndexChanged);
            // 
            // comboBoxVacuumStyle
            // 
            this.comboBoxVacuumStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVacuumStyle.FormattingEnabled = true;
            this.comboBoxVacuumStyle.ItemHeight = 12;
            this.comboBoxVacuumStyle.Location = new System.Drawing.Point(176, 95);
            this.comboBoxVacuumStyle.Name = "comboBoxVacuumStyle";
            this.comboBoxVacuumStyle.Size = new System.Drawing.Size(169, 20);
            this.comboBoxVacuumStyle.TabIndex = 13;
            this.comboBoxVacuumStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxVacuumStyle_SelectedIndexChanged);
            // 
            // lblVacuumType
            // 
            // 
            // 
            // 
            this.lblVacuumType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVacuumType.Location = new System.Drawing.Point(29, 55);
            this.lblVacuumType.Name = "lblVacuumType";
            this.lblVacuumType.Size = new System.Drawing.Size(141, 30);
            this.lblVacuumType.TabIndex = 14;
            this.lblVacuumType.Text = "真空类型：";
            this.lblVacuumType.WordWrap = true;
            // 
            // lblVacuumStyle
            // 
            // 
            // 
            // 
            this.lblVacuumStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVacuumStyle.Location = new System.Drawing.Point(29, 90);
            this.lblVacuumStyle.Name = "lblVacuumStyle";
            this.lblVacuumStyle.Size = new System.Drawing.Size(141, 30);
            this.lblVacuumStyle.TabIndex = 15;
            this.lblVacuumStyle.Text = "抽真空方式：";
            this.lblVacuumStyle.WordWrap = true;
            // 
            // lblValue
            // 
            // 
            // 
            // 
            this.lblValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblValue.Location = new System.Drawing.Point(29, 125);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(141, 30);
            this.lblValue.TabIndex = 16;
            this.lblValue.Text = "同步延时时间：";
            this.lblValue.WordWrap = true;
            // 
            // lblOpenTime
            // 
            // 
            // 
            // 
            this.lblOpenTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOpenTime.Location = new System.Drawing.Point(29, 160);
            this.lblOpenTime.Name = "lblOpenTime";
            this.lblOpenTime.Size = new System.Drawing.Size(141, 30);
            this.lblOpenTime.TabIndex = 18;
            this.lblOpenTime.Text = "电磁阀打开时间：";
            this.lblOpenTime.WordWrap = true;
            // 
            // lblCloseTime
            // 
            // 
            // 
            // 
            this.lblCloseTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCloseTime.Location = new System.Drawing.Point(29, 195);
            this.lblCloseTime.Name = "lblCloseTime";
            this.lblCloseTime.Size = new System.Drawing.Size(141, 30);
            this.lblCloseTime.TabIndex = 20;
            this.lblCloseTime.Text = "电磁阀关闭时间";
            this.lblCloseTime.WordWrap = true;
            // 
            // comboBoxChlStatus
            // 
            this.comboBoxChlStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChlStatus.FormattingEnabled = true;
            this.comboBoxChlStatus.ItemHeight = 12;
            this.comboBoxChlStatus.Location = new System.Drawing.Point(176, -1);
            this.comboBoxChlStatus.Name = "comboBoxChlStatus";
            this.comboBoxChlStatus.Size = new System.Drawing.Size(169, 20);
            this.comboBoxChlStatus.TabIndex = 21;
            this.comboBoxChlStatus.Visible = false;
            // 
            // lblChlStatus
            // 
            // 
            // 
            // 
            this.lblChlStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblChlStatus.Location = new System.Drawing.Point(29, -11);
            this.lblChlStatus.Name = "lblChlStatus";
            this.lblChlStatus.Size = new System.Drawing.Size(141, 30);
            this.lblChlStatus.TabIndex = 22;
            this.lblChlStatus.Text = "状态：";
            this.lblChlStatus.Visible = false;
            this.lblChlStatus.WordWrap = true;
            // 
            // lblPolarStatus
            // 
            // 
            // 
            // 
            this.lblPolarStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPolarStatus.Location = new System.Drawing.Point(29, 222);
            this.lblPolarStatus.Name = "lblPolarStatus";
            this.lblPolarStatus.Size = new System.Drawing.Size(141, 30);
            this.lblPolarStatus.TabIndex = 24;
            this.lblPolarStatus.Text = "极性状态：";
            this.lblPolarStatus.Visible = false;
            this.lblPolarStatus.WordWrap = true;
            // 
            // comboBoxPolar
            // 
            this.comboBoxPolar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPolar.FormattingEnabled = true;
            this.comboBoxPolar.ItemHeight = 12;
            this.comboBoxPolar.Location = new System.Drawing.Point(176, 227);
            this.comboBoxPolar.Name = "comboBoxPolar";
            this.comboBoxPolar.Size = new System.Drawing.Size(169, 20);
            this.comboBoxPolar.TabIndex = 23;
            this.comboBoxPolar.Visible = false;
            // 
            // lblWhetherUsing
            // 
            // 
            // 
            // 
            this.lblWhetherUsing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhetherUsing.Location = new System.Drawing.Point(29, 248);
            this.lblWhetherUsing.Name = "lblWhetherUsing";
            this.lblWhetherUsing.Size = new System.Drawing.Size(141, 30);
            this.lblWhetherUsing.TabIndex = 26;
            this.lblWhetherUsing.Text = "是否启用";
            this.lblWhetherUsing.Visible = false;
            this.lblWhetherUsing.WordWrap = true;
            // 
            // comboBoxWhetherUsing
            // 
            this.comboBoxWhetherUsing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWhetherUsing.FormattingEnabled = true;
            this.comboBoxWhetherUsing.ItemHeight = 12;
            this.comboBoxWhetherUsing.Location = new System.Drawing.Point(176, 253);
            this.comboBoxWhetherUsing.Name = "comboBoxWhetherUsing";
            this.comboBoxWhetherUsing.Size = new System.Drawing.Size(169, 20);
            this.comboBoxWhetherUsing.TabIndex = 25;
            this.comboBoxWhetherUsing.Visible = false;
            // 
            // labCanData
            // 
            // 
            // 
            // 
            this.labCanData.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCanData.Location = new System.Drawing.Point(29, 279);
            this.labCanData.Name = "labCanData";
            this.labCanData.Size = new System.Drawing.Size(141, 30);
            this.labCanData.TabIndex = 30;
            this.labCanData.Text = "数据";
            this.labCanData.Visible = false;
            this.labCanData.WordWrap = true;
            // 
            // lblOcvTestMode
            // 
            // 
            // 
            // 
            this.lblOcvTestMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOcvTestMode.Location = new System.Drawing.Point(29, 311);
            this.lblOcvTestMode.Name = "lblOcvTestMode";
            this.lblOcvTestMode.Size = new System.Drawing.Size(141, 22);
            this.lblOcvTestMode.TabIndex = 32;
            this.lblOcvTestMode.Text = "测试模块";
            this.lblOcvTestMode.Visible = false;
            this.lblOcvTestMode.WordWrap = true;
            // 
            // panelOcvTestMode
            // 
            this.panelOcvTestMode.Controls.Add(this.cbOcv2);
            this.panelOcvTestMode.Controls.Add(this.cbOcv1);
            this.panelOcvTestMode.Location = new System.Drawing.Point(176, 310);
            this.panelOcvTestMode.Name = "panelOcvTestMode";
            this.panelOcvTestMode.Size = new System.Drawing.Size(182, 22);
            this.panelOcvTestMode.TabIndex = 33;
            // 
            // cbOcv2
            // 
            this.cbOcv2.AutoSize = true;
            this.cbOcv2.Location = new System.Drawing.Point(98, 2);
            this.cbOcv2.Name = "cbOcv2";
            this.cbOcv2.Size = new System.Drawing.Size(48, 16);
            this.cbOcv2.TabIndex = 34;
            this.cbOcv2.Text = "OCV2";
            this.cbOcv2.UseVisualStyleBackColor = true;
            // 
            // cbOcv1
            // 
            this.cbOcv1.AutoSize = true;
            this.cbOcv1.Location = new System.Drawing.Point(8, 2);
            this.cbOcv1.Name = "cbOcv1";
            this.cbOcv1.Size = new System.Drawing.Size(48, 16);
            this.cbOcv1.TabIndex = 0;
            this.cbOcv1.Text = "OCV1";
            this.cbOcv1.UseVisualStyleBackColor = true;
            // 
            // dataGridViewEnvironment
            // 
            this.dataGridViewEnvironment.AllowUserToAddRows = false;
            this.dataGridViewEnvironment.AllowUserToDeleteRows = false;
            this.dataGridViewEnvironment.AllowUserToResizeRows = false;
            this.dataGridViewEnvironment.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEnvironment.bIntervalColor = false;
            this.dataGridViewEnvironment.bNeedDisableGray = false;
            this.dataGridViewEnvironment.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEnvironment.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle22.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEnvironment.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewEnvironment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEnvironment.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colType,
            this.colValue});
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEnvironment.DefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridViewEnvironment.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewEnvironment.EnableCellValueChanged = true;
            this.dataGridViewEnvironment.EnableHeadersVisualStyles = false;
            this.dataGridViewEnvironment.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewEnvironment.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewEnvironment.Location = new System.Drawing.Point(29, 342);
            this.dataGridViewEnvironment.Name = "dataGridViewEnvironment";
            this.dataGridViewEnvironment.ReDrawHead = false;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEnvironment.RowHeadersDefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewEnvironment.RowHeadersVisible = false;
            this.dataGridViewEnvironment.RowTemplate.Height = 23;
            this.dataGridViewEnvironment.Size = new System.Drawing.Size(316, 150);
            this.dataGridViewEnvironment.TabIndex = 34;
            // 
            // colType
            // 
            this.colType.HeaderText = "类型";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.HeaderText = "值";
            this.colValue.Name = "colValue";
            this.colValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colValue.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // dataGridViewCanData
            // 
            this.dataGridViewCanData.AllowUserToAddRows = false;
            this.dataGridViewCanData.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewCanData.bIntervalColor = false;
            this.dataGridViewCanData.bNeedDisableGray = false;
            this.dataGridViewCanData.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCanData.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle25.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCanData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewCanData.ColumnHeadersHeight = 20;
            this.dataGridViewCanData.ColumnHeadersVisible = false;
            this.dataGridViewCanData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDbcData});
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCanData.DefaultCellStyle = dataGridViewCellStyle26;
            this.dataGridViewCanData.EnableCellValueChanged = true;
            this.dataGridViewCanData.EnableHeadersVisualStyles = false;
            this.dataGridViewCanData.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewCanData.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewCanData.Location = new System.Drawing.Point(176, 284);
            this.dataGridViewCanData.Name = "dataGridViewCanData";
            this.dataGridViewCanData.ReDrawHead = false;
            this.dataGridViewCanData.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCanData.RowHeadersDefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewCanData.RowHeadersVisible = false;
            this.dataGridViewCanData.RowHeadersWidth = 20;
            this.dataGridViewCanData.RowTemplate.Height = 19;
            this.dataGridViewCanData.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCanData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewCanData.Size = new System.Drawing.Size(169, 20);
            this.dataGridViewCanData.TabIndex = 31;
            this.dataGridViewCanData.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewDataEdit_CellMouseClick);
            // 
            // colDbcData
            // 
            this.colDbcData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDbcData.HeaderText = "CAN数据帧";
            this.colDbcData.Name = "colDbcData";
            this.colDbcData.ReadOnly = true;
            this.colDbcData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtCloseTime
            // 
            this.txtCloseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCloseTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCloseTime.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCloseTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCloseTime.Location = new System.Drawing.Point(176, 200);
            this.txtCloseTime.Max = 99999999D;
            this.txtCloseTime.Min = -99999999D;
            this.txtCloseTime.Name = "txtCloseTime";
            this.txtCloseTime.Size = new System.Drawing.Size(169, 23);
            this.txtCloseTime.TabIndex = 19;
            this.txtCloseTime.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCloseTime.TextEncode")));
            this.txtCloseTime.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // txtOpenTime
            // 
            this.txtOpenTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtOpenTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOpenTime.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtOpenTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtOpenTime.Location = new System.Drawing.Point(176, 165);
            this.txtOpenTime.Max = 99999999D;
            this.txtOpenTime.Min = -99999999D;
            this.txtOpenTime.Name = "txtOpenTime";
            this.txtOpenTime.Size = new System.Drawing.Size(169, 23);
            this.txtOpenTime.TabIndex = 17;
            this.txtOpenTime.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtOpenTime.TextEncode")));
            this.txtOpenTime.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // txtValue
            // 
            this.txtValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtValue.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtValue.Location = new System.Drawing.Point(176, 129);
            this.txtValue.Max = 99999999D;
            this.txtValue.Min = -99999999D;
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(169, 23);
            this.txtValue.TabIndex = 9;
            this.txtValue.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtValue.TextEncode")));
            this.txtValue.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // dataGridViewAdapterWriteFun
            // 
            this.dataGridViewAdapterWriteFun.AllowUserToResizeRows = false;
            this.dataGridViewAdapterWriteFun.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAdapterWriteFun.bIntervalColor = false;
            this.dataGridViewAdapterWriteFun.bNeedDisableGray = false;
            this.dataGridViewAdapterWriteFun.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdapterWriteFun.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle28.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdapterWriteFun.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle28;
            this.dataGridViewAdapterWriteFun.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAdapterWriteFun.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFunName,
            this.colAdapterWriteFunValue});
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle29.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle29.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle29.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle29.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle29.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAdapterWriteFun.DefaultCellStyle = dataGridViewCellStyle29;
            this.dataGridViewAdapterWriteFun.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewAdapterWriteFun.EnableCellValueChanged = true;
            this.dataGridViewAdapterWriteFun.EnableHeadersVisualStyles = false;
            this.dataGridViewAdapterWriteFun.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewAdapterWriteFun.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewAdapterWriteFun.Location = new System.Drawing.Point(29, 495);
            this.dataGridViewAdapterWriteFun.Name = "dataGridViewAdapterWriteFun";
            this.dataGridViewAdapterWriteFun.ReDrawHead = false;
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle30.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle30.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle30.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle30.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle30.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdapterWriteFun.RowHeadersDefaultCellStyle = dataGridViewCellStyle30;
            this.dataGridViewAdapterWriteFun.RowHeadersVisible = false;
            this.dataGridViewAdapterWriteFun.RowTemplate.Height = 23;
            this.dataGridViewAdapterWriteFun.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAdapterWriteFun.Size = new System.Drawing.Size(316, 150);
            this.dataGridViewAdapterWriteFun.TabIndex = 35;
            this.dataGridViewAdapterWriteFun.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAdapterWriteFun_CellClick);
            this.dataGridViewAdapterWriteFun.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAdapterWriteFun_CellEndEdit);
            this.dataGridViewAdapterWriteFun.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAdapterWriteFun_DataError);
            this.dataGridViewAdapterWriteFun.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewAdapterWriteFun_EditingControlShowing);
            this.dataGridViewAdapterWriteFun.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewAdapterWriteFun_RowsAdded);
            // 
            // colFunName
            // 
            this.colFunName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colFunName.HeaderText = "功能名";
            this.colFunName.Name = "colFunName";
            this.colFunName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colFunName.Width = 150;
            // 
            // colAdapterWriteFunValue
            // 
            this.colAdapterWriteFunValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colAdapterWriteFunValue.HeaderText = "值";
            this.colAdapterWriteFunValue.Name = "colAdapterWriteFunValue";
            this.colAdapterWriteFunValue.ReadOnly = true;
            this.colAdapterWriteFunValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAdapterWriteFunValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdapterWriteFunValue.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // CtrlStepWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(370, 687);
            this.Controls.Add(this.dataGridViewAdapterWriteFun);
            this.Controls.Add(this.dataGridViewEnvironment);
            this.Controls.Add(this.panelOcvTestMode);
            this.Controls.Add(this.lblOcvTestMode);
            this.Controls.Add(this.dataGridViewCanData);
            this.Controls.Add(this.labCanData);
            this.Controls.Add(this.lblWhetherUsing);
            this.Controls.Add(this.comboBoxWhetherUsing);
            this.Controls.Add(this.lblPolarStatus);
            this.Controls.Add(this.comboBoxPolar);
            this.Controls.Add(this.lblChlStatus);
            this.Controls.Add(this.comboBoxChlStatus);
            this.Controls.Add(this.lblCloseTime);
            this.Controls.Add(this.txtCloseTime);
            this.Controls.Add(this.lblOpenTime);
            this.Controls.Add(this.txtOpenTime);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblVacuumStyle);
            this.Controls.Add(this.lblVacuumType);
            this.Controls.Add(this.comboBoxVacuumStyle);
            this.Controls.Add(this.comboBoxVacuumType);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.comboBoxCtrlType);
            this.Controls.Add(this.lblCtrlType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CtrlStepWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "控制工步参数";
            this.Load += new System.EventHandler(this.CtrlStepWnd_Load);
            this.panelOcvTestMode.ResumeLayout(false);
            this.panelOcvTestMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEnvironment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCanData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAdapterWriteFun)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private DevComponents.DotNetBar.LabelX lblCtrlType;
        private System.Windows.Forms.ComboBox comboBoxCtrlType;
        private CommonCtrl.LimitTextBox txtValue;
        private System.Windows.Forms.ComboBox comboBoxVacuumType;
        private System.Windows.Forms.ComboBox comboBoxVacuumStyle;
        private DevComponents.DotNetBar.LabelX lblVacuumType;
        private DevComponents.DotNetBar.LabelX lblVacuumStyle;
        private DevComponents.DotNetBar.LabelX lblValue;
        private DevComponents.DotNetBar.LabelX lblOpenTime;
        private CommonCtrl.LimitTextBox txtOpenTime;
        private DevComponents.DotNetBar.LabelX lblCloseTime;
        private CommonCtrl.LimitTextBox txtCloseTime;
        private System.Windows.Forms.ComboBox comboBoxChlStatus;
        private DevComponents.DotNetBar.LabelX lblChlStatus;
        private DevComponents.DotNetBar.LabelX lblPolarStatus;
        private System.Windows.Forms.ComboBox comboBoxPolar;
        private DevComponents.DotNetBar.LabelX lblWhetherUsing;
        private System.Windows.Forms.ComboBox comboBoxWhetherUsing;
        private DevComponents.DotNetBar.LabelX labCanData;
        private CommonCtrl.DataGridViewNF dataGridViewCanData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDbcData;
        private DevComponents.DotNetBar.LabelX lblOcvTestMode;
        private System.Windows.Forms.Panel panelOcvTestMode;
        private System.Windows.Forms.CheckBox cbOcv2;
        private System.Windows.Forms.CheckBox cbOcv1;
        private CommonCtrl.DataGridViewNF dataGridViewEnvironment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colValue;
        private CommonCtrl.DataGridViewNF dataGridViewAdapterWriteFun;
        private System.Windows.Forms.DataGridViewComboBoxColumn colFunName;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colAdapterWriteFunValue;
    }
}
