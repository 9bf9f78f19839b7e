namespace Steps
{
    partial class dVdtParamWnd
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dVdtParamWnd));
            this.lbldV = new System.Windows.Forms.Label();
            this.txtdV = new CommonCtrl.LimitTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtdT = new CommonCtrl.LimitTextBox();
            this.lbldT = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbldV
            // 
            this.lbldV.AutoSize = true;
            this.lbldV.Location = new System.Drawing.Point(35, 35);
            this.lbldV.Name = "lbldV";
            this.lbldV.Size = new System.Drawing.Size(47, 12);
            this.lbldV.TabIndex = 0;
            this.lbldV.Text = "dV(V)：";
            // 
            // txtdV
            // 
            this.txtdV.BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            this.txtdV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdV.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtdV.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            this.txtdV.Location = new System.Drawing.Point(95, 28);
            this.txtdV.Max = 9999999D;
            this.txtdV.Min = -9999999D;
            this.txtdV.Name = "txtdV";
            this.txtdV.Size = new System.Drawing.Size(121, 23);
            this.txtdV.TabIndex = 1;
            this.txtdV.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtdV.TextEncode")));
            this.txtdV.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(49, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtdT
            // 
            this.txtdT.BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            this.txtdT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdT.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtdT.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            this.txtdT.Location = new System.Drawing.Point(95, 66);
            this.txtdT.Max = 9999D;
            this.txtdT.Name = "txtdT";
            this.txtdT.Size = new System.Drawing.Size(121, 23);
            this.txtdT.TabIndex = 4;
            this.txtdT.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtdT.TextEncode")));
            this.txtdT.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lbldT
            // 
            this.lbldT.AutoSize = true;
            this.lbldT.Location = new System.Drawing.Point(35, 72);
            this.lbldT.Name = "lbldT";
            this.lbldT.Size = new System.Drawing.Size(47, 12);
            this.lbldT.TabIndex = 3;
            this.lbldT.Text = "dt(s)：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(154, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dVdtParamWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(257, 157);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtdT);
            this.Controls.Add(this.lbldT);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtdV);
            this.Controls.Add(this.lbldV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dVdtParamWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "dV/dt";
            this.Load += new System.EventHandler(this.WaterCoolerWnd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbldV;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lbldT;
        private System.Windows.Forms.Button btnCancel;
        private CommonCtrl.LimitTextBox txtdV;
        private CommonCtrl.LimitTextBox txtdT;
    }
}
