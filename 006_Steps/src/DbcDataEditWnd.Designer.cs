namespace Steps
{
    partial class DbcDataEditWnd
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEdit = new System.Windows.Forms.Panel();
            this.btnOK = new CommonCtrl.ButtonEx();
            this.checkBoxAux = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // panelEdit
            // 
            this.panelEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEdit.BackColor = System.Drawing.SystemColors.Control;
            this.panelEdit.Location = new System.Drawing.Point(1, 5);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.panelEdit.Size = new System.Drawing.Size(1070, 512);
            this.panelEdit.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.Location = new System.Drawing.Point(944, 526);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(68, 23);
            this.btnOK.TabIndex = 80;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // checkBoxAux
            // 
            this.checkBoxAux.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxAux.Location = new System.Drawing.Point(30, 522);
            this.checkBoxAux.Name = "checkBoxAux";
            this.checkBoxAux.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBoxAux.Size = new System.Drawing.Size(120, 30);
            this.checkBoxAux.TabIndex = 191;
            this.checkBoxAux.Text = "辅助通道";
            this.checkBoxAux.CheckedChanged += new System.EventHandler(this.checkBoxAux_CheckedChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // DbcDataEditWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1072, 556);
            this.Controls.Add(this.checkBoxAux);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panelEdit);
            this.MinimumSize = new System.Drawing.Size(994, 512);
            this.Name = "DbcDataEditWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DBC参数";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DbcDataEditWnd_FormClosed);
            this.Load += new System.EventHandler(this.DbcDataEditWnd_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelEdit;
        private CommonCtrl.ButtonEx btnOK;
        private System.Windows.Forms.CheckBox checkBoxAux;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
