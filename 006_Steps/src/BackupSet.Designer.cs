namespace Steps
{
    partial class BackupSet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupSet));
            this.lblBackupDir = new System.Windows.Forms.Label();
            this.btnBackupDir = new System.Windows.Forms.Button();
            this.groupBoxFileName = new System.Windows.Forms.GroupBox();
            this.btnCustomSet = new System.Windows.Forms.Button();
            this.radioButtonBatchAndDefault = new System.Windows.Forms.RadioButton();
            this.checkBoxCreateFolder = new System.Windows.Forms.CheckBox();
            this.checkBoxFileNameRepeat = new System.Windows.Forms.CheckBox();
            this.radioButtonFileNameCustom = new System.Windows.Forms.RadioButton();
            this.radioButtonFileNameBarcode = new System.Windows.Forms.RadioButton();
            this.radioButtonFileNameDefault = new System.Windows.Forms.RadioButton();
            this.groupBoxFileType = new System.Windows.Forms.GroupBox();
            this.radioButtonFileTypeCSV = new System.Windows.Forms.RadioButton();
            this.btnExcelSet = new System.Windows.Forms.Button();
            this.radioButtonFileTypeExcel = new System.Windows.Forms.RadioButton();
            this.radioButtonFileTypeNda = new System.Windows.Forms.RadioButton();
            this.groupBoxBackupStyle = new System.Windows.Forms.GroupBox();
            this.checkBoxBackupFixedTime = new System.Windows.Forms.CheckBox();
            this.lblBackupOnTime = new System.Windows.Forms.Label();
            this.checkBoxBackupFinish = new System.Windows.Forms.CheckBox();
            this.checkBoxBackupFree = new System.Windows.Forms.CheckBox();
            this.checkBoxBackupOnTime = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnRemoteDir = new System.Windows.Forms.Button();
            this.lblRemoteDir = new System.Windows.Forms.Label();
            this.comboBackupDir = new System.Windows.Forms.ComboBox();
            this.comboRemoteDir = new System.Windows.Forms.ComboBox();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbCreateFolderRemark = new System.Windows.Forms.CheckBox();
            this.txtBackupOnTime = new CommonCtrl.LimitTextBox();
            this.txtBackupFixedTime = new CommonCtrl.LimitTextBox();
            this.txtFileNameCustom = new CommonCtrl.LimitTextBox();
            this.groupBoxFileName.SuspendLayout();
            this.groupBoxFileType.SuspendLayout();
            this.groupBoxBackupStyle.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBackupDir
            // 
            this.lblBackupDir.AutoSize = true;
            this.lblBackupDir.Location = new System.Drawing.Point(4, 11);
            this.lblBackupDir.Name = "lblBackupDir";
            this.lblBackupDir.Size = new System.Drawing.Size(53, 12);
            this.lblBackupDir.TabIndex = 0;
            this.lblBackupDir.Text = "备份目录";
            // 
            // btnBackupDir
            // 
            this.btnBackupDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBackupDir.Location = new System.Drawing.Point(202, 5);
            this.btnBackupDir.Name = "btnBackupDir";
            this.btnBackupDir.Size = new System.Drawing.Size(31, 23);
            this.btnBackupDir.TabIndex = 2;
            this.btnBackupDir.Text = "...";
            this.btnBackupDir.UseVisualStyleBackColor = true;
            this.btnBackupDir.Click += new System.EventHandler(this.btnBackupDir_Click);
            // 
            // groupBoxFileName
            // 
            this.groupBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFileName.Controls.Add(this.cbCreateFolderRemark);
            this.groupBoxFileName.Controls.Add(this.btnCustomSet);
            this.groupBoxFileName.Controls.Add(this.radioButtonBatchAndDefault);
            this.groupBoxFileName.Controls.Add(this.txtFileNameCustom);
            this.groupBoxFileName.Controls.Add(this.checkBoxCreateFolder);
            this.groupBoxFileName.Controls.Add(this.checkBoxFileNameRepeat);
            this.groupBoxFileName.Controls.Add(this.radioButtonFileNameCustom);
            this.groupBoxFileName.Controls.Add(this.radioButtonFileNameBarcode);
            this.groupBoxFileName.Controls.Add(this.radioButtonFileNameDefault);
            this.groupBoxFileName.Location = new System.Drawing.Point(4, 57);
            this.groupBoxFileName.Name = "groupBoxFileName";
            this.groupBoxFileName.Size = new System.Drawing.Size(229, 182);
            this.groupBoxFileName.TabIndex = 3;
            this.groupBoxFileName.TabStop = false;
            this.groupBoxFileName.Text = "文件名称";
            // 
            // btnCustomSet
            // 
            this.btnCustomSet.Enabled = false;
            this.btnCustomSet.Location = new System.Drawing.Point(122, 62);
            this.btnCustomSet.Name = "btnCustomSet";
            this.btnCustomSet.Size = new System.Drawing.Size(75, 23);
            this.btnCustomSet.TabIndex = 6;
            this.btnCustomSet.Text = "自定义设置";
            this.btnCustomSet.UseVisualStyleBackColor = true;
            this.btnCustomSet.Click += new System.EventHandler(this.btnCustomSet_Click);
            // 
            // radioButtonBatchAndDefault
            // 
            this.radioButtonBatchAndDefault.AutoSize = true;
            this.radioButtonBatchAndDefault.Location = new System.Drawing.Point(122, 42);
            this.radioButtonBatchAndDefault.Name = "radioButtonBatchAndDefault";
            this.radioButtonBatchAndDefault.Size = new System.Drawing.Size(77, 16);
            this.radioButtonBatchAndDefault.TabIndex = 5;
            this.radioButtonBatchAndDefault.TabStop = true;
            this.radioButtonBatchAndDefault.Text = "批号_默认";
            this.radioButtonBatchAndDefault.UseVisualStyleBackColor = true;
            // 
            // checkBoxCreateFolder
            // 
            this.checkBoxCreateFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCreateFolder.Location = new System.Drawing.Point(6, 149);
            this.checkBoxCreateFolder.Name = "checkBoxCreateFolder";
            this.checkBoxCreateFolder.Size = new System.Drawing.Size(215, 29);
            this.checkBoxCreateFolder.TabIndex = 3;
            this.checkBoxCreateFolder.Text = "是否以日期创建文件夹";
            this.checkBoxCreateFolder.UseVisualStyleBackColor = true;
            this.checkBoxCreateFolder.CheckedChanged += new System.EventHandler(this.checkBoxCreateFolder_CheckedChanged);
            // 
            // checkBoxFileNameRepeat
            // 
            this.checkBoxFileNameRepeat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxFileNameRepeat.Location = new System.Drawing.Point(187, 14);
            this.checkBoxFileNameRepeat.Name = "checkBoxFileNameRepeat";
            this.checkBoxFileNameRepeat.Size = new System.Drawing.Size(23, 20);
            this.checkBoxFileNameRepeat.TabIndex = 3;
            this.checkBoxFileNameRepeat.Text = "如有重名，自动在文件后面添加备份时间";
            this.checkBoxFileNameRepeat.UseVisualStyleBackColor = true;
            this.checkBoxFileNameRepeat.Visible = false;
            // 
            // radioButtonFileNameCustom
            // 
            this.radioButtonFileNameCustom.AutoSize = true;
            this.radioButtonFileNameCustom.Location = new System.Drawing.Point(6, 66);
            this.radioButtonFileNameCustom.Name = "radioButtonFileNameCustom";
            this.radioButtonFileNameCustom.Size = new System.Drawing.Size(83, 16);
            this.radioButtonFileNameCustom.TabIndex = 2;
            this.radioButtonFileNameCustom.TabStop = true;
            this.radioButtonFileNameCustom.Text = "自定义名称";
            this.radioButtonFileNameCustom.UseVisualStyleBackColor = true;
            this.radioButtonFileNameCustom.CheckedChanged += new System.EventHandler(this.radioButtonFileNameCustom_CheckedChanged);
            // 
            // radioButtonFileNameBarcode
            // 
            this.radioButtonFileNameBarcode.AutoSize = true;
            this.radioButtonFileNameBarcode.Location = new System.Drawing.Point(6, 42);
            this.radioButtonFileNameBarcode.Name = "radioButtonFileNameBarcode";
            this.radioButtonFileNameBarcode.Size = new System.Drawing.Size(47, 16);
            this.radioButtonFileNameBarcode.TabIndex = 1;
            this.radioButtonFileNameBarcode.TabStop = true;
            this.radioButtonFileNameBarcode.Text = "条码";
            this.radioButtonFileNameBarcode.UseVisualStyleBackColor = true;
            // 
            // radioButtonFileNameDefault
            // 
            this.radioButtonFileNameDefault.AutoSize = true;
            this.radioButtonFileNameDefault.Location = new System.Drawing.Point(6, 18);
            this.radioButtonFileNameDefault.Name = "radioButtonFileNameDefault";
            this.radioButtonFileNameDefault.Size = new System.Drawing.Size(95, 16);
            this.radioButtonFileNameDefault.TabIndex = 0;
            this.radioButtonFileNameDefault.TabStop = true;
            this.radioButtonFileNameDefault.Text = "缺省文件名称";
            this.radioButtonFileNameDefault.UseVisualStyleBackColor = true;
            // 
            // groupBoxFileType
            // 
            this.groupBoxFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFileType.Controls.Add(this.radioButtonFileTypeCSV);
            this.groupBoxFileType.Controls.Add(this.btnExcelSet);
            this.groupBoxFileType.Controls.Add(this.radioButtonFileTypeExcel);
            this.groupBoxFileType.Controls.Add(this.radioButtonFileTypeNda);
            this.groupBoxFileType.Location = new System.Drawing.Point(4, 245);
            this.groupBoxFileType.Name = "groupBoxFileType";
            this.groupBoxFileType.Size = new System.Drawing.Size(229, 40);
            this.groupBoxFileType.TabIndex = 4;
            this.groupBoxFileType.TabStop = false;
            this.groupBoxFileType.Text = "文件类型";
            // 
            // radioButtonFileTypeCSV
            // 
            this.radioButtonFileTypeCSV.AutoSize = true;
            this.radioButtonFileTypeCSV.Location = new System.Drawing.Point(105, 18);
            this.radioButtonFileTypeCSV.Name = "radioButtonFileTypeCSV";
            this.radioButtonFileTypeCSV.Size = new System.Drawing.Size(41, 16);
            this.radioButtonFileTypeCSV.TabIndex = 5;
            this.radioButtonFileTypeCSV.TabStop = true;
            this.radioButtonFileTypeCSV.Text = "CSV";
            this.radioButtonFileTypeCSV.UseVisualStyleBackColor = true;
            this.radioButtonFileTypeCSV.CheckedChanged += new System.EventHandler(this.radioButtonFileTypeExcel_CheckedChanged);
            // 
            // btnExcelSet
            // 
            this.btnExcelSet.Enabled = false;
            this.btnExcelSet.Location = new System.Drawing.Point(147, 14);
            this.btnExcelSet.Name = "btnExcelSet";
            this.btnExcelSet.Size = new System.Drawing.Size(75, 23);
            this.btnExcelSet.TabIndex = 4;
            this.btnExcelSet.Text = "报表设置";
            this.btnExcelSet.UseVisualStyleBackColor = true;
            this.btnExcelSet.Click += new System.EventHandler(this.btnExcelSet_Click);
            // 
            // radioButtonFileTypeExcel
            // 
            this.radioButtonFileTypeExcel.AutoSize = true;
            this.radioButtonFileTypeExcel.Location = new System.Drawing.Point(50, 18);
            this.radioButtonFileTypeExcel.Name = "radioButtonFileTypeExcel";
            this.radioButtonFileTypeExcel.Size = new System.Drawing.Size(53, 16);
            this.radioButtonFileTypeExcel.TabIndex = 3;
            this.radioButtonFileTypeExcel.TabStop = true;
            this.radioButtonFileTypeExcel.Text = "EXCEL";
            this.radioButtonFileTypeExcel.UseVisualStyleBackColor = true;
            this.radioButtonFileTypeExcel.CheckedChanged += new System.EventHandler(this.radioButtonFileTypeExcel_CheckedChanged);
            // 
            // radioButtonFileTypeNda
            // 
            this.radioButtonFileTypeNda.AutoSize = true;
            this.radioButtonFileTypeNda.Location = new System.Drawing.Point(6, 18);
            this.radioButtonFileTypeNda.Name = "radioButtonFileTypeNda";
            this.radioButtonFileTypeNda.Size = new System.Drawing.Size(41, 16);
            this.radioButtonFileTypeNda.TabIndex = 2;
            this.radioButtonFileTypeNda.TabStop = true;
            this.radioButtonFileTypeNda.Text = "NDA";
            this.radioButtonFileTypeNda.UseVisualStyleBackColor = true;
            // 
            // groupBoxBackupStyle
            // 
            this.groupBoxBackupStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBackupStyle.Controls.Add(this.txtBackupOnTime);
            this.groupBoxBackupStyle.Controls.Add(this.txtBackupFixedTime);
            this.groupBoxBackupStyle.Controls.Add(this.checkBoxBackupFixedTime);
            this.groupBoxBackupStyle.Controls.Add(this.lblBackupOnTime);
            this.groupBoxBackupStyle.Controls.Add(this.checkBoxBackupFinish);
            this.groupBoxBackupStyle.Controls.Add(this.checkBoxBackupFree);
            this.groupBoxBackupStyle.Controls.Add(this.checkBoxBackupOnTime);
            this.groupBoxBackupStyle.Location = new System.Drawing.Point(4, 288);
            this.groupBoxBackupStyle.Name = "groupBoxBackupStyle";
            this.groupBoxBackupStyle.Size = new System.Drawing.Size(229, 103);
            this.groupBoxBackupStyle.TabIndex = 5;
            this.groupBoxBackupStyle.TabStop = false;
            this.groupBoxBackupStyle.Text = "备份方式";
            // 
            // checkBoxBackupFixedTime
            // 
            this.checkBoxBackupFixedTime.AutoSize = true;
            this.checkBoxBackupFixedTime.Location = new System.Drawing.Point(6, 39);
            this.checkBoxBackupFixedTime.Name = "checkBoxBackupFixedTime";
            this.checkBoxBackupFixedTime.Size = new System.Drawing.Size(114, 16);
            this.checkBoxBackupFixedTime.TabIndex = 10;
            this.checkBoxBackupFixedTime.Text = "定点备份,时间点";
            this.checkBoxBackupFixedTime.UseVisualStyleBackColor = true;
            this.checkBoxBackupFixedTime.CheckedChanged += new System.EventHandler(this.checkBoxBackupFixedTime_CheckedChanged);
            // 
            // lblBackupOnTime
            // 
            this.lblBackupOnTime.AutoSize = true;
            this.lblBackupOnTime.Location = new System.Drawing.Point(202, 20);
            this.lblBackupOnTime.Name = "lblBackupOnTime";
            this.lblBackupOnTime.Size = new System.Drawing.Size(23, 12);
            this.lblBackupOnTime.TabIndex = 9;
            this.lblBackupOnTime.Text = "Min";
            // 
            // checkBoxBackupFinish
            // 
            this.checkBoxBackupFinish.AutoSize = true;
            this.checkBoxBackupFinish.Checked = true;
            this.checkBoxBackupFinish.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBackupFinish.Enabled = false;
            this.checkBoxBackupFinish.Location = new System.Drawing.Point(6, 81);
            this.checkBoxBackupFinish.Name = "checkBoxBackupFinish";
            this.checkBoxBackupFinish.Size = new System.Drawing.Size(120, 16);
            this.checkBoxBackupFinish.TabIndex = 6;
            this.checkBoxBackupFinish.Text = "所有工步完成备份";
            this.checkBoxBackupFinish.UseVisualStyleBackColor = true;
            // 
            // checkBoxBackupFree
            // 
            this.checkBoxBackupFree.AutoSize = true;
            this.checkBoxBackupFree.Location = new System.Drawing.Point(6, 60);
            this.checkBoxBackupFree.Name = "checkBoxBackupFree";
            this.checkBoxBackupFree.Size = new System.Drawing.Size(72, 16);
            this.checkBoxBackupFree.TabIndex = 5;
            this.checkBoxBackupFree.Text = "空闲备份";
            this.checkBoxBackupFree.UseVisualStyleBackColor = true;
            // 
            // checkBoxBackupOnTime
            // 
            this.checkBoxBackupOnTime.AutoSize = true;
            this.checkBoxBackupOnTime.Location = new System.Drawing.Point(6, 18);
            this.checkBoxBackupOnTime.Name = "checkBoxBackupOnTime";
            this.checkBoxBackupOnTime.Size = new System.Drawing.Size(126, 16);
            this.checkBoxBackupOnTime.TabIndex = 4;
            this.checkBoxBackupOnTime.Text = "定时备份,间隔时间";
            this.checkBoxBackupOnTime.UseVisualStyleBackColor = true;
            this.checkBoxBackupOnTime.CheckedChanged += new System.EventHandler(this.checkBoxBackupOnTime_CheckedChanged);
            // 
            // btnRemoteDir
            // 
            this.btnRemoteDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoteDir.Location = new System.Drawing.Point(202, 30);
            this.btnRemoteDir.Name = "btnRemoteDir";
            this.btnRemoteDir.Size = new System.Drawing.Size(31, 23);
            this.btnRemoteDir.TabIndex = 8;
            this.btnRemoteDir.Text = "...";
            this.btnRemoteDir.UseVisualStyleBackColor = true;
            this.btnRemoteDir.Click += new System.EventHandler(this.btnRemoteDir_Click);
            // 
            // lblRemoteDir
            // 
            this.lblRemoteDir.AutoSize = true;
            this.lblRemoteDir.Location = new System.Drawing.Point(4, 35);
            this.lblRemoteDir.Name = "lblRemoteDir";
            this.lblRemoteDir.Size = new System.Drawing.Size(53, 12);
            this.lblRemoteDir.TabIndex = 6;
            this.lblRemoteDir.Text = "网络目录";
            // 
            // comboBackupDir
            // 
            this.comboBackupDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBackupDir.FormattingEnabled = true;
            this.comboBackupDir.Location = new System.Drawing.Point(65, 7);
            this.comboBackupDir.Name = "comboBackupDir";
            this.comboBackupDir.Size = new System.Drawing.Size(133, 20);
            this.comboBackupDir.TabIndex = 9;
            // 
            // comboRemoteDir
            // 
            this.comboRemoteDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboRemoteDir.FormattingEnabled = true;
            this.comboRemoteDir.Location = new System.Drawing.Point(65, 30);
            this.comboRemoteDir.Name = "comboRemoteDir";
            this.comboRemoteDir.Size = new System.Drawing.Size(133, 20);
            this.comboRemoteDir.TabIndex = 10;
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(83, 401);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 11;
            this.btnModify.Text = "修改";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Visible = false;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(32, 401);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(130, 401);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbCreateFolderRemark
            // 
            this.cbCreateFolderRemark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCreateFolderRemark.Location = new System.Drawing.Point(7, 116);
            this.cbCreateFolderRemark.Name = "cbCreateFolderRemark";
            this.cbCreateFolderRemark.Size = new System.Drawing.Size(215, 29);
            this.cbCreateFolderRemark.TabIndex = 7;
            this.cbCreateFolderRemark.Text = "是否以备注创建文件夹";
            this.cbCreateFolderRemark.UseVisualStyleBackColor = true;
            this.cbCreateFolderRemark.CheckedChanged += new System.EventHandler(this.cbCreateFolderRemark_CheckedChanged);
            // 
            // txtBackupOnTime
            // 
            this.txtBackupOnTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtBackupOnTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBackupOnTime.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtBackupOnTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtBackupOnTime.Location = new System.Drawing.Point(151, 12);
            this.txtBackupOnTime.Max = 99999D;
            this.txtBackupOnTime.Name = "txtBackupOnTime";
            this.txtBackupOnTime.ReadOnly = true;
            this.txtBackupOnTime.Size = new System.Drawing.Size(43, 23);
            this.txtBackupOnTime.TabIndex = 8;
            this.txtBackupOnTime.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtBackupOnTime.TextEncode")));
            this.txtBackupOnTime.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            // 
            // txtBackupFixedTime
            // 
            this.txtBackupFixedTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtBackupFixedTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBackupFixedTime.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtBackupFixedTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtBackupFixedTime.Location = new System.Drawing.Point(151, 36);
            this.txtBackupFixedTime.Max = 23D;
            this.txtBackupFixedTime.Name = "txtBackupFixedTime";
            this.txtBackupFixedTime.ReadOnly = true;
            this.txtBackupFixedTime.Size = new System.Drawing.Size(43, 23);
            this.txtBackupFixedTime.TabIndex = 11;
            this.txtBackupFixedTime.Text = "0";
            this.txtBackupFixedTime.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtBackupFixedTime.TextEncode")));
            this.txtBackupFixedTime.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            // 
            // txtFileNameCustom
            // 
            this.txtFileNameCustom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileNameCustom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtFileNameCustom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFileNameCustom.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtFileNameCustom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtFileNameCustom.Location = new System.Drawing.Point(24, 88);
            this.txtFileNameCustom.MaxLength = 100;
            this.txtFileNameCustom.Name = "txtFileNameCustom";
            this.txtFileNameCustom.ReadOnly = true;
            this.txtFileNameCustom.RegexValue = "^\\/:*?\"<>|";
            this.txtFileNameCustom.Size = new System.Drawing.Size(197, 23);
            this.txtFileNameCustom.TabIndex = 4;
            this.txtFileNameCustom.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtFileNameCustom.TextEncode")));
            this.txtFileNameCustom.TextInputType = CommonCtrl.LimitTextBox.InputType.Regex;
            // 
            // BackupSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(238, 436);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.comboRemoteDir);
            this.Controls.Add(this.comboBackupDir);
            this.Controls.Add(this.btnRemoteDir);
            this.Controls.Add(this.lblRemoteDir);
            this.Controls.Add(this.groupBoxBackupStyle);
            this.Controls.Add(this.groupBoxFileType);
            this.Controls.Add(this.groupBoxFileName);
            this.Controls.Add(this.btnBackupDir);
            this.Controls.Add(this.lblBackupDir);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BackupSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BackupSet";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BackupSet_FormClosing);
            this.Load += new System.EventHandler(this.BackupSet_Load);
            this.groupBoxFileName.ResumeLayout(false);
            this.groupBoxFileName.PerformLayout();
            this.groupBoxFileType.ResumeLayout(false);
            this.groupBoxFileType.PerformLayout();
            this.groupBoxBackupStyle.ResumeLayout(false);
            this.groupBoxBackupStyle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblBackupDir;
        private System.Windows.Forms.Button btnBackupDir;
        private System.Windows.Forms.GroupBox groupBoxFileName;
        private CommonCtrl.LimitTextBox txtFileNameCustom;
        private System.Windows.Forms.CheckBox checkBoxFileNameRepeat;
        private System.Windows.Forms.RadioButton radioButtonFileNameCustom;
        private System.Windows.Forms.RadioButton radioButtonFileNameBarcode;
        private System.Windows.Forms.RadioButton radioButtonFileNameDefault;
        private System.Windows.Forms.GroupBox groupBoxFileType;
        private System.Windows.Forms.RadioButton radioButtonFileTypeExcel;
        private System.Windows.Forms.RadioButton radioButtonFileTypeNda;
        private System.Windows.Forms.GroupBox groupBoxBackupStyle;
        private System.Windows.Forms.Label lblBackupOnTime;
        private CommonCtrl.LimitTextBox txtBackupOnTime;
        private System.Windows.Forms.CheckBox checkBoxBackupFinish;
        private System.Windows.Forms.CheckBox checkBoxBackupFree;
        private System.Windows.Forms.CheckBox checkBoxBackupOnTime;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton radioButtonBatchAndDefault;
        private System.Windows.Forms.CheckBox checkBoxCreateFolder;
        private System.Windows.Forms.Button btnRemoteDir;
        private System.Windows.Forms.Label lblRemoteDir;
        private CommonCtrl.LimitTextBox txtBackupFixedTime;
        private System.Windows.Forms.CheckBox checkBoxBackupFixedTime;
        private System.Windows.Forms.Button btnExcelSet;
        private System.Windows.Forms.Button btnCustomSet;
        private System.Windows.Forms.ComboBox comboBackupDir;
        private System.Windows.Forms.ComboBox comboRemoteDir;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton radioButtonFileTypeCSV;
        private System.Windows.Forms.CheckBox cbCreateFolderRemark;
    }
}
