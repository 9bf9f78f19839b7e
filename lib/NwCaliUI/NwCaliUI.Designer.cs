namespace NwCaliUI
{
    partial class NwCaliUI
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
            this.panelTop = new System.Windows.Forms.FlowLayoutPanel();
            this.lstTip = new System.Windows.Forms.ListBox();
            this.lblDevIP = new System.Windows.Forms.Label();
            this.txtDevIP = new System.Windows.Forms.TextBox();
            this.lblDevID = new System.Windows.Forms.Label();
            this.txtDevID = new System.Windows.Forms.TextBox();
            this.lblChlID = new System.Windows.Forms.Label();
            this.txtChlID = new System.Windows.Forms.TextBox();
            this.lblTaskID = new System.Windows.Forms.Label();
            this.txtTaskID = new System.Windows.Forms.TextBox();
            this.lblSubTaskID = new System.Windows.Forms.Label();
            this.txtSubTaskID = new System.Windows.Forms.TextBox();
            this.lblSetValue = new System.Windows.Forms.Label();
            this.txtSetValue = new System.Windows.Forms.TextBox();
            this.lblMeterValue = new System.Windows.Forms.Label();
            this.txtMeterValue = new System.Windows.Forms.TextBox();
            this.lblTempIP = new System.Windows.Forms.Label();
            this.txtTempIP = new System.Windows.Forms.TextBox();
            this.lblTempValue = new System.Windows.Forms.Label();
            this.txtTempValue = new System.Windows.Forms.TextBox();
            this.lblToolAddr = new System.Windows.Forms.Label();
            this.txtToolAddr = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnUploadRT = new System.Windows.Forms.Button();
            this.btnUploadKB = new System.Windows.Forms.Button();
            this.btnTaskFinished = new System.Windows.Forms.Button();
            this.btnSetTemp = new System.Windows.Forms.Button();
            this.btnSwitchTool = new System.Windows.Forms.Button();
            this.btnSetChl = new System.Windows.Forms.Button();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            this.lblDevIP.Text = "设备IP";
            this.lblDevIP.AutoSize = true;
            this.lblDevIP.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.txtDevIP.Text = "127.0.0.1";
            this.txtDevIP.Width = 100;
            this.lblDevID.Text = "设备号";
            this.lblDevID.AutoSize = true;
            this.lblDevID.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.txtDevID.Text = "1";
            this.txtDevID.Width = 100;
            this.lblChlID.Text = "通道号";
            this.lblChlID.AutoSize = true;
            this.lblChlID.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.txtChlID.Text = "1";
            this.txtChlID.Width = 100;
            this.lblTaskID.Text = "任务ID";
            this.lblTaskID.AutoSize = true;
            this.lblTaskID.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.txtTaskID.Text = "1000";
            this.txtTaskID.Width = 100;
            this.lblSubTaskID.Text = "子任务ID";
            this.lblSubTaskID.AutoSize = true;
            this.lblSubTaskID.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.txtSubTaskID.Text = "1001";
            this.txtSubTaskID.Width = 100;
            this.lblSetValue.Text = "设置值(V/A)";
            this.lblSetValue.AutoSize = true;
            this.lblSetValue.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.txtSetValue.Text = "2.5";
            this.txtSetValue.Width = 100;
            this.lblMeterValue.Text = "表值(V)";
            this.lblMeterValue.AutoSize = true;
            this.lblMeterValue.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.txtMeterValue.Text = "2.501";
            this.txtMeterValue.Width = 100;
            this.lblTempIP.Text = "温度设备IP";
            this.lblTempIP.AutoSize = true;
            this.lblTempIP.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.txtTempIP.Text = "127.0.0.1";
            this.txtTempIP.Width = 100;
            this.lblTempValue.Text = "温度(℃)";
            this.lblTempValue.AutoSize = true;
            this.lblTempValue.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.txtTempValue.Text = "25.5";
            this.txtTempValue.Width = 100;
            this.lblToolAddr.Text = "工装地址";
            this.lblToolAddr.AutoSize = true;
            this.lblToolAddr.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.txtToolAddr.Text = "127.0.0.1:5020";
            this.txtToolAddr.Width = 100;
            this.btnLogin.Text = "登录";
            this.btnLogin.AutoSize = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            this.btnUploadRT.Text = "上传实时数据";
            this.btnUploadRT.AutoSize = true;
            this.btnUploadRT.Click += new System.EventHandler(this.btnUploadRT_Click);
            this.btnUploadKB.Text = "上传KB值";
            this.btnUploadKB.AutoSize = true;
            this.btnUploadKB.Click += new System.EventHandler(this.btnUploadKB_Click);
            this.btnTaskFinished.Text = "任务完成";
            this.btnTaskFinished.AutoSize = true;
            this.btnTaskFinished.Click += new System.EventHandler(this.btnTaskFinished_Click);
            this.btnSetTemp.Text = "设置温度";
            this.btnSetTemp.AutoSize = true;
            this.btnSetTemp.Click += new System.EventHandler(this.btnSetTemp_Click);
            this.btnSwitchTool.Text = "切换工装";
            this.btnSwitchTool.AutoSize = true;
            this.btnSetChl.Text = "设置通道(CC)";
            this.btnSetChl.AutoSize = true;
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Height = 110;
            this.panelTop.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblDevIP, this.txtDevIP,
                this.lblDevID, this.txtDevID,
                this.lblChlID, this.txtChlID,
                this.lblTaskID, this.txtTaskID,
                this.lblSubTaskID, this.txtSubTaskID,
                this.lblSetValue, this.txtSetValue,
                this.lblMeterValue, this.txtMeterValue,
                this.lblTempIP, this.txtTempIP,
                this.lblTempValue, this.txtTempValue,
                this.lblToolAddr, this.txtToolAddr,
                this.btnLogin,
                this.btnUploadRT,
                this.btnUploadKB,
                this.btnTaskFinished,
                this.btnSetTemp,
                this.btnSwitchTool,
                this.btnSetChl,
            });
            this.lstTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstTip.HorizontalScrollbar = true;
            this.ClientSize = new System.Drawing.Size(1100, 500);
            this.Controls.Add(this.lstTip);
            this.Controls.Add(this.panelTop);
            this.Name = "NwCaliUI";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel panelTop;
        private System.Windows.Forms.ListBox lstTip;
        private System.Windows.Forms.Label lblDevIP;
        private System.Windows.Forms.TextBox txtDevIP;
        private System.Windows.Forms.Label lblDevID;
        private System.Windows.Forms.TextBox txtDevID;
        private System.Windows.Forms.Label lblChlID;
        private System.Windows.Forms.TextBox txtChlID;
        private System.Windows.Forms.Label lblTaskID;
        private System.Windows.Forms.TextBox txtTaskID;
        private System.Windows.Forms.Label lblSubTaskID;
        private System.Windows.Forms.TextBox txtSubTaskID;
        private System.Windows.Forms.Label lblSetValue;
        private System.Windows.Forms.TextBox txtSetValue;
        private System.Windows.Forms.Label lblMeterValue;
        private System.Windows.Forms.TextBox txtMeterValue;
        private System.Windows.Forms.Label lblTempIP;
        private System.Windows.Forms.TextBox txtTempIP;
        private System.Windows.Forms.Label lblTempValue;
        private System.Windows.Forms.TextBox txtTempValue;
        private System.Windows.Forms.Label lblToolAddr;
        private System.Windows.Forms.TextBox txtToolAddr;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnUploadRT;
        private System.Windows.Forms.Button btnUploadKB;
        private System.Windows.Forms.Button btnTaskFinished;
        private System.Windows.Forms.Button btnSetTemp;
        private System.Windows.Forms.Button btnSwitchTool;
        private System.Windows.Forms.Button btnSetChl;
    }
}
