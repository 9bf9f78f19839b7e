namespace Steps
{
    partial class WaterParamWnd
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaterParamWnd));
            this.lblTemp = new System.Windows.Forms.Label();
            this.txtTemp = new CommonCtrl.LimitTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtFlow = new CommonCtrl.LimitTextBox();
            this.lblFlow = new System.Windows.Forms.Label();
            this.lblFlowUnit = new System.Windows.Forms.Label();
            this.lblTempUnit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTemp
            // 
            this.lblTemp.AutoSize = true;
            this.lblTemp.Location = new System.Drawing.Point(44, 34);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(29, 12);
            this.lblTemp.TabIndex = 0;
            this.lblTemp.Text = "温度";
            // 
            // txtTemp
            // 
            this.txtTemp.BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            this.txtTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTemp.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtTemp.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            this.txtTemp.Location = new System.Drawing.Point(142, 29);
            this.txtTemp.Name = "txtTemp";
            this.txtTemp.Size = new System.Drawing.Size(100, 23);
            this.txtTemp.TabIndex = 1;
            this.txtTemp.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTemp.TextEncode")));
            this.txtTemp.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(66, 131);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(194, 131);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtFlow
            // 
            this.txtFlow.BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            this.txtFlow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFlow.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtFlow.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            this.txtFlow.Location = new System.Drawing.Point(142, 73);
            this.txtFlow.Name = "txtFlow";
            this.txtFlow.Size = new System.Drawing.Size(100, 23);
            this.txtFlow.TabIndex = 5;
            this.txtFlow.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtFlow.TextEncode")));
            this.txtFlow.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblFlow
            // 
            this.lblFlow.AutoSize = true;
            this.lblFlow.Location = new System.Drawing.Point(44, 78);
            this.lblFlow.Name = "lblFlow";
            this.lblFlow.Size = new System.Drawing.Size(41, 12);
            this.lblFlow.TabIndex = 4;
            this.lblFlow.Text = "水流量";
            // 
            // lblFlowUnit
            // 
            this.lblFlowUnit.AutoSize = true;
            this.lblFlowUnit.Location = new System.Drawing.Point(262, 78);
            this.lblFlowUnit.Name = "lblFlowUnit";
            this.lblFlowUnit.Size = new System.Drawing.Size(35, 12);
            this.lblFlowUnit.TabIndex = 7;
            this.lblFlowUnit.Text = "L/min";
            // 
            // lblTempUnit
            // 
            this.lblTempUnit.AutoSize = true;
            this.lblTempUnit.Location = new System.Drawing.Point(262, 34);
            this.lblTempUnit.Name = "lblTempUnit";
            this.lblTempUnit.Size = new System.Drawing.Size(17, 12);
            this.lblTempUnit.TabIndex = 6;
            this.lblTempUnit.Text = "oC";
            // 
            // WaterParamWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 175);
            this.Controls.Add(this.lblFlowUnit);
            this.Controls.Add(this.lblTempUnit);
            this.Controls.Add(this.txtFlow);
            this.Controls.Add(this.lblFlow);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtTemp);
            this.Controls.Add(this.lblTemp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaterParam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "水冷机参数";
            this.Load += new System.EventHandler(this.WaterParam_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTemp;
        private CommonCtrl.LimitTextBox txtTemp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private CommonCtrl.LimitTextBox txtFlow;
        private System.Windows.Forms.Label lblFlow;
        private System.Windows.Forms.Label lblFlowUnit;
        private System.Windows.Forms.Label lblTempUnit;
    }
}
