namespace Steps
{
    partial class ExportSet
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
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxExoprtType = new System.Windows.Forms.GroupBox();
            this.rbExportCycle = new System.Windows.Forms.RadioButton();
            this.rbExportSim = new System.Windows.Forms.RadioButton();
            this.rbExportCustom = new System.Windows.Forms.RadioButton();
            this.rbExportGeneral = new System.Windows.Forms.RadioButton();
            this.rbExportHuacheng = new System.Windows.Forms.RadioButton();
            this.rbExportLayer = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBoxExportFile = new System.Windows.Forms.GroupBox();
            this.checkBoxMainAuxMerge = new System.Windows.Forms.CheckBox();
            this.checkBoxAux = new System.Windows.Forms.CheckBox();
            this.btnSelectPath = new System.Windows.Forms.Button();
            this.panelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitle)).BeginInit();
            this.groupBoxExoprtType.SuspendLayout();
            this.groupBoxExportFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Size = new System.Drawing.Size(399, 26);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(53, 12);
            this.lblTitle.Text = "报表设置";
            // 
            // groupBoxExoprtType
            // 
            this.groupBoxExoprtType.Controls.Add(this.rbExportCycle);
            this.groupBoxExoprtType.Controls.Add(this.rbExportSim);
            this.groupBoxExoprtType.Controls.Add(this.rbExportCustom);
            this.groupBoxExoprtType.Controls.Add(this.rbExportGeneral);
            this.groupBoxExoprtType.Controls.Add(this.rbExportHuacheng);
            this.groupBoxExoprtType.Controls.Add(this.rbExportLayer);
            this.groupBoxExoprtType.Location = new System.Drawing.Point(12, 32);
            this.groupBoxExoprtType.Name = "groupBoxExoprtType";
            this.groupBoxExoprtType.Size = new System.Drawing.Size(377, 118);
            this.groupBoxExoprtType.TabIndex = 14;
            this.groupBoxExoprtType.TabStop = false;
            this.groupBoxExoprtType.Text = "导出类型";
            // 
            // rbExportCycle
            // 
            this.rbExportCycle.AutoSize = true;
            this.rbExportCycle.Location = new System.Drawing.Point(186, 86);
            this.rbExportCycle.Name = "rbExportCycle";
            this.rbExportCycle.Size = new System.Drawing.Size(71, 16);
            this.rbExportCycle.TabIndex = 6;
            this.rbExportCycle.Text = "循环报表";
            this.rbExportCycle.UseVisualStyleBackColor = true;
            this.rbExportCycle.CheckedChanged += new System.EventHandler(this.rbExportCycle_CheckedChanged);
            // 
            // rbExportSim
            // 
            this.rbExportSim.AutoSize = true;
            this.rbExportSim.Location = new System.Drawing.Point(19, 86);
            this.rbExportSim.Name = "rbExportSim";
            this.rbExportSim.Size = new System.Drawing.Size(95, 16);
            this.rbExportSim.TabIndex = 5;
            this.rbExportSim.Text = "工况模拟报表";
            this.rbExportSim.UseVisualStyleBackColor = true;
            this.rbExportSim.CheckedChanged += new System.EventHandler(this.rbExportSim_CheckedChanged);
            // 
            // rbExportCustom
            // 
            this.rbExportCustom.AutoSize = true;
            this.rbExportCustom.Location = new System.Drawing.Point(186, 54);
            this.rbExportCustom.Name = "rbExportCustom";
            this.rbExportCustom.Size = new System.Drawing.Size(83, 16);
            this.rbExportCustom.TabIndex = 4;
            this.rbExportCustom.Text = "自定义报表";
            this.rbExportCustom.UseVisualStyleBackColor = true;
            this.rbExportCustom.CheckedChanged += new System.EventHandler(this.rbExportCustom_CheckedChanged);
            this.rbExportCustom.Click += new System.EventHandler(this.rbExportCustom_Click);
            // 
            // rbExportGeneral
            // 
            this.rbExportGeneral.AutoSize = true;
            this.rbExportGeneral.Location = new System.Drawing.Point(19, 23);
            this.rbExportGeneral.Name = "rbExportGeneral";
            this.rbExportGeneral.Size = new System.Drawing.Size(71, 16);
            this.rbExportGeneral.TabIndex = 3;
            this.rbExportGeneral.Text = "常规报表";
            this.rbExportGeneral.UseVisualStyleBackColor = true;
            this.rbExportGeneral.CheckedChanged += new System.EventHandler(this.rbExportGeneral_CheckedChanged);
            // 
            // rbExportHuacheng
            // 
            this.rbExportHuacheng.AutoSize = true;
            this.rbExportHuacheng.Location = new System.Drawing.Point(19, 54);
            this.rbExportHuacheng.Name = "rbExportHuacheng";
            this.rbExportHuacheng.Size = new System.Drawing.Size(71, 16);
            this.rbExportHuacheng.TabIndex = 2;
            this.rbExportHuacheng.Text = "化成报表";
            this.rbExportHuacheng.UseVisualStyleBackColor = true;
            this.rbExportHuacheng.CheckedChanged += new System.EventHandler(this.rbExportHuacheng_CheckedChanged);
            // 
            // rbExportLayer
            // 
            this.rbExportLayer.AutoSize = true;
            this.rbExportLayer.Checked = true;
            this.rbExportLayer.Location = new System.Drawing.Point(186, 23);
            this.rbExportLayer.Name = "rbExportLayer";
            this.rbExportLayer.Size = new System.Drawing.Size(71, 16);
            this.rbExportLayer.TabIndex = 1;
            this.rbExportLayer.TabStop = true;
            this.rbExportLayer.Text = "分层报表";
            this.rbExportLayer.UseVisualStyleBackColor = true;
            this.rbExportLayer.CheckedChanged += new System.EventHandler(this.rbExportLayer_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(305, 221);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(212, 221);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBoxExportFile
            // 
            this.groupBoxExportFile.Controls.Add(this.checkBoxMainAuxMerge);
            this.groupBoxExportFile.Controls.Add(this.checkBoxAux);
            this.groupBoxExportFile.Controls.Add(this.btnSelectPath);
            this.groupBoxExportFile.Location = new System.Drawing.Point(12, 156);
            this.groupBoxExportFile.Name = "groupBoxExportFile";
            this.groupBoxExportFile.Size = new System.Drawing.Size(377, 54);
            this.groupBoxExportFile.TabIndex = 17;
            this.groupBoxExportFile.TabStop = false;
            this.groupBoxExportFile.Text = "导出设置";
            // 
            // checkBoxMainAuxMerge
            // 
            this.checkBoxMainAuxMerge.AutoSize = true;
            this.checkBoxMainAuxMerge.Location = new System.Drawing.Point(186, 26);
            this.checkBoxMainAuxMerge.Name = "checkBoxMainAuxMerge";
            this.checkBoxMainAuxMerge.Size = new System.Drawing.Size(96, 16);
            this.checkBoxMainAuxMerge.TabIndex = 17;
            this.checkBoxMainAuxMerge.Text = "主辅数据合并";
            this.checkBoxMainAuxMerge.UseVisualStyleBackColor = true;
            // 
            // checkBoxAux
            // 
            this.checkBoxAux.AutoSize = true;
            this.checkBoxAux.Location = new System.Drawing.Point(19, 26);
            this.checkBoxAux.Name = "checkBoxAux";
            this.checkBoxAux.Size = new System.Drawing.Size(120, 16);
            this.checkBoxAux.TabIndex = 16;
            this.checkBoxAux.Text = "导出辅助通道数据";
            this.checkBoxAux.UseVisualStyleBackColor = true;
            // 
            // btnSelectPath
            // 
            this.btnSelectPath.Location = new System.Drawing.Point(444, 24);
            this.btnSelectPath.Name = "btnSelectPath";
            this.btnSelectPath.Size = new System.Drawing.Size(31, 23);
            this.btnSelectPath.TabIndex = 7;
            this.btnSelectPath.Text = "...";
            this.btnSelectPath.UseVisualStyleBackColor = true;
            // 
            // ExportSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 256);
            this.Controls.Add(this.groupBoxExportFile);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBoxExoprtType);
            this.EnableResize = false;
            this.HeadHeight = 26;
            this.MaxBox = false;
            this.MinBox = false;
            this.Name = "ExportSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "报表设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportSet_FormClosing);
            this.Load += new System.EventHandler(this.ExportSet_Load);
            this.Move += new System.EventHandler(this.ExportSet_Move);
            this.Controls.SetChildIndex(this.panelTitle, 0);
            this.Controls.SetChildIndex(this.groupBoxExoprtType, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.groupBoxExportFile, 0);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitle)).EndInit();
            this.groupBoxExoprtType.ResumeLayout(false);
            this.groupBoxExoprtType.PerformLayout();
            this.groupBoxExportFile.ResumeLayout(false);
            this.groupBoxExportFile.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxExoprtType;
        private System.Windows.Forms.RadioButton rbExportSim;
        private System.Windows.Forms.RadioButton rbExportCustom;
        private System.Windows.Forms.RadioButton rbExportGeneral;
        private System.Windows.Forms.RadioButton rbExportHuacheng;
        private System.Windows.Forms.RadioButton rbExportLayer;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBoxExportFile;
        private System.Windows.Forms.CheckBox checkBoxMainAuxMerge;
        private System.Windows.Forms.CheckBox checkBoxAux;
        private System.Windows.Forms.Button btnSelectPath;
        private System.Windows.Forms.RadioButton rbExportCycle;
    }
}
