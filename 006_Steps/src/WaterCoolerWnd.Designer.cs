namespace Steps
{
    partial class WaterCoolerWnd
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
            this.lblTemp = new System.Windows.Forms.Label();
            this.txtTemp = new CommonCtrl.LimitTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtFlow = new CommonCtrl.LimitTextBox();
            this.lblFlow = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblFlowUnit = new System.Windows.Forms.Label();
            this.lblTempUnit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTemp
            // 
            this.lblTemp.AutoSize = true;
            this.lblTemp.Location = new System.Drawing.Point(44, 37);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(29, 12);
            this.lblTemp.TabIndex = 0;
            this.lblTemp.Text = "温度";
            // 
            // txtTemp
            // 
            this.txtTemp.Location = new System.Drawing.Point(112, 28);
            this.txtTemp.Max = 9999999D;
            this.txtTemp.Min = -9999999D;
            this.txtTemp.Name = "txtTemp";
            this.txtTemp.Size = new System.Drawing.Size(100, 21);
            this.txtTemp.TabIndex = 1;
            this.txtTemp.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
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
            // txtFlow
            // 
            this.txtFlow.Location = new System.Drawing.Point(112, 66);
            this.txtFlow.Max = 9999D;
            this.txtFlow.Name = "txtFlow";
            this.txtFlow.Size = new System.Drawing.Size(100, 21);
            this.txtFlow.TabIndex = 4;
            this.txtFlow.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblFlow
            // 
            this.lblFlow.AutoSize = true;
            this.lblFlow.Location = new System.Drawing.Point(44, 75);
            this.lblFlow.Name = "lblFlow";
            this.lblFlow.Size = new System.Drawing.Size(29, 12);
            this.lblFlow.TabIndex = 3;
            this.lblFlow.Text = "流量";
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
            // lblFlowUnit
            // 
            this.lblFlowUnit.AutoSize = true;
            this.lblFlowUnit.Location = new System.Drawing.Point(220, 73);
            this.lblFlowUnit.Name = "lblFlowUnit";
            this.lblFlowUnit.Size = new System.Drawing.Size(35, 12);
            this.lblFlowUnit.TabIndex = 7;
            this.lblFlowUnit.Text = "L/min";
            // 
            // lblTempUnit
            // 
            this.lblTempUnit.AutoSize = true;
            this.lblTempUnit.Location = new System.Drawing.Point(220, 35);
            this.lblTempUnit.Name = "lblTempUnit";
            this.lblTempUnit.Size = new System.Drawing.Size(17, 12);
            this.lblTempUnit.TabIndex = 6;
            this.lblTempUnit.Text = "℃";
            // 
            // WaterCoolerWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 157);
            this.Controls.Add(this.lblFlowUnit);
            this.Controls.Add(this.lblTempUnit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtFlow);
            this.Controls.Add(this.lblFlow);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtTemp);
            this.Controls.Add(this.lblTemp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaterCoolerWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "水冷机参数";
            this.Load += new System.EventHandler(this.WaterCoolerWnd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblFlow;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblFlowUnit;
        private System.Windows.Forms.Label lblTempUnit;
        private CommonCtrl.LimitTextBox txtTemp;
        private CommonCtrl.LimitTextBox txtFlow;
    }
}
