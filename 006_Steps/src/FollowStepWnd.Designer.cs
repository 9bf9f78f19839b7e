namespace Steps
{
    partial class FollowStepWnd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FollowStepWnd));
            this.panelFollow = new System.Windows.Forms.Panel();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panelFollowType = new System.Windows.Forms.Panel();
            this.labFollowType = new DevComponents.DotNetBar.LabelX();
            this.comboBoxFollowType = new System.Windows.Forms.ComboBox();
            this.panelSignalType = new System.Windows.Forms.Panel();
            this.lblSignalType = new DevComponents.DotNetBar.LabelX();
            this.comboBoxSignalType = new System.Windows.Forms.ComboBox();
            this.panelFollowCurr = new System.Windows.Forms.Panel();
            this.panelCurrSig = new System.Windows.Forms.Panel();
            this.labCurrSignalUnit = new DevComponents.DotNetBar.LabelX();
            this.labCurrSignal = new DevComponents.DotNetBar.LabelX();
            this.comboBoxCurrSignal = new System.Windows.Forms.ComboBox();
            this.panelCurrOutputMax = new System.Windows.Forms.Panel();
            this.labCurrOutputMax = new DevComponents.DotNetBar.LabelX();
            this.txtCurrOutputMax = new CommonCtrl.LimitTextBox();
            this.labCurrOutputMaxUnit = new DevComponents.DotNetBar.LabelX();
            this.panelCurrOutputMin = new System.Windows.Forms.Panel();
            this.labCurrOutputMin = new DevComponents.DotNetBar.LabelX();
            this.txtCurrOutputMin = new CommonCtrl.LimitTextBox();
            this.labCurrOutputMinUnit = new DevComponents.DotNetBar.LabelX();
            this.panelCurrInitValue = new System.Windows.Forms.Panel();
            this.labCurrInitValue = new DevComponents.DotNetBar.LabelX();
            this.txtCurrInitValue = new CommonCtrl.LimitTextBox();
            this.labCurrInitValueUnit = new DevComponents.DotNetBar.LabelX();
            this.panelFollowVolt = new System.Windows.Forms.Panel();
            this.panelVoltSig = new System.Windows.Forms.Panel();
            this.labVoltSignalUnit = new DevComponents.DotNetBar.LabelX();
            this.labVoltSignal = new DevComponents.DotNetBar.LabelX();
            this.comboBoxVoltSignal = new System.Windows.Forms.ComboBox();
            this.panelVoltOutputMax = new System.Windows.Forms.Panel();
            this.labVoltOutputMax = new DevComponents.DotNetBar.LabelX();
            this.txtVoltOutputMax = new CommonCtrl.LimitTextBox();
            this.labVoltOutputMaxUnit = new DevComponents.DotNetBar.LabelX();
            this.panelVoltOutputMin = new System.Windows.Forms.Panel();
            this.labVoltOutputMin = new DevComponents.DotNetBar.LabelX();
            this.txtVoltOutputMin = new CommonCtrl.LimitTextBox();
            this.labVoltOutputMinUnit = new DevComponents.DotNetBar.LabelX();
            this.panelVoltInitValue = new System.Windows.Forms.Panel();
            this.labVoltInitValue = new DevComponents.DotNetBar.LabelX();
            this.txtVoltInitValue = new CommonCtrl.LimitTextBox();
            this.labVoltInitValueUnit = new DevComponents.DotNetBar.LabelX();
            this.panelFollowPower = new System.Windows.Forms.Panel();
            this.panelPowerSig = new System.Windows.Forms.Panel();
            this.labPowerSignalUnit = new DevComponents.DotNetBar.LabelX();
            this.labPowerSignal = new DevComponents.DotNetBar.LabelX();
            this.comboBoxPowerSignal = new System.Windows.Forms.ComboBox();
            this.panelPowerOutputMax = new System.Windows.Forms.Panel();
            this.labPowerOutputMax = new DevComponents.DotNetBar.LabelX();
            this.txtPowerOutputMax = new CommonCtrl.LimitTextBox();
            this.labPowerOutputMaxUnit = new DevComponents.DotNetBar.LabelX();
            this.panelPowerOutputMin = new System.Windows.Forms.Panel();
            this.labPowerOutputMin = new DevComponents.DotNetBar.LabelX();
            this.txtPowerOutputMin = new CommonCtrl.LimitTextBox();
            this.labPowerOutputMinUnit = new DevComponents.DotNetBar.LabelX();
            this.panelPowerInitValue = new System.Windows.Forms.Panel();
            this.labPowerInitValue = new DevComponents.DotNetBar.LabelX();
            this.txtPowerInitValue = new CommonCtrl.LimitTextBox();
            this.labPowerInitValueUnit = new DevComponents.DotNetBar.LabelX();
            this.panelCutoff = new System.Windows.Forms.Panel();
            this.labCutoff = new DevComponents.DotNetBar.LabelX();
            this.txtCutoff = new CommonCtrl.LimitTextBox();
            this.labCutoffUnit = new DevComponents.DotNetBar.LabelX();
            this.panelCutoffDeviation = new System.Windows.Forms.Panel();
            this.labCutoffDeviation = new DevComponents.DotNetBar.LabelX();
            this.txtCutoffDeviation = new CommonCtrl.LimitTextBox();
            this.labCutoffDeviationUnit = new DevComponents.DotNetBar.LabelX();
            this.panelLimitTime = new System.Windows.Forms.Panel();
            this.labLimitTime = new DevComponents.DotNetBar.LabelX();
            this.txtLimitTime = new CommonCtrl.LimitTextBox();
            this.labLimitTimeUnit = new DevComponents.DotNetBar.LabelX();
            this.panelLimitVolt = new System.Windows.Forms.Panel();
            this.labLimitVolt = new DevComponents.DotNetBar.LabelX();
            this.txtLimitVolt = new CommonCtrl.LimitTextBox();
            this.labLimitVoltUnit = new DevComponents.DotNetBar.LabelX();
            this.panellimitCurr = new System.Windows.Forms.Panel();
            this.labLimitCurr = new DevComponents.DotNetBar.LabelX();
            this.txtLimitCurr = new CommonCtrl.LimitTextBox();
            this.labLimitCurrUnit = new DevComponents.DotNetBar.LabelX();
            this.panelTest = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelCutoffAndDeviation = new System.Windows.Forms.Panel();
            this.panelFollow.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            this.panelFollowType.SuspendLayout();
            this.panelSignalType.SuspendLayout();
            this.panelFollowCurr.SuspendLayout();
            this.panelCurrSig.SuspendLayout();
            this.panelCurrOutputMax.SuspendLayout();
            this.panelCurrOutputMin.SuspendLayout();
            this.panelCurrInitValue.SuspendLayout();
            this.panelFollowVolt.SuspendLayout();
            this.panelVoltSig.SuspendLayout();
            this.panelVoltOutputMax.SuspendLayout();
            this.panelVoltOutputMin.SuspendLayout();
            this.panelVoltInitValue.SuspendLayout();
            this.panelFollowPower.SuspendLayout();
            this.panelPowerSig.SuspendLayout();
            this.panelPowerOutputMax.SuspendLayout();
            this.panelPowerOutputMin.SuspendLayout();
            this.panelPowerInitValue.SuspendLayout();
            this.panelCutoff.SuspendLayout();
            this.panelCutoffDeviation.SuspendLayout();
            this.panelLimitTime.SuspendLayout();
            this.panelLimitVolt.SuspendLayout();
            this.panellimitCurr.SuspendLayout();
            this.panelCutoffAndDeviation.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFollow
            // 
            this.panelFollow.BackColor = System.Drawing.SystemColors.Control;
            this.panelFollow.Controls.Add(this.flowLayoutPanel);
            this.panelFollow.Controls.Add(this.btnCancel);
            this.panelFollow.Controls.Add(this.btnOK);
            this.panelFollow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFollow.Location = new System.Drawing.Point(10, 10);
            this.panelFollow.Name = "panelFollow";
            this.panelFollow.Size = new System.Drawing.Size(484, 520);
            this.panelFollow.TabIndex = 0;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.Controls.Add(this.panelFollowType);
            this.flowLayoutPanel.Controls.Add(this.panelSignalType);
            this.flowLayoutPanel.Controls.Add(this.panelFollowCurr);
            this.flowLayoutPanel.Controls.Add(this.panelFollowPower);
            this.flowLayoutPanel.Controls.Add(this.panelFollowVolt);
            this.flowLayoutPanel.Controls.Add(this.panelCutoffAndDeviation);
            this.flowLayoutPanel.Controls.Add(this.panelLimitTime);
            this.flowLayoutPanel.Controls.Add(this.panelLimitVolt);
            this.flowLayoutPanel.Controls.Add(this.panellimitCurr);
            this.flowLayoutPanel.Controls.Add(this.panelTest);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.flowLayoutPanel.Size = new System.Drawing.Size(484, 463);
            this.flowLayoutPanel.TabIndex = 74;
            // 
            // panelFollowType
            // 
            this.panelFollowType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFollowType.Controls.Add(this.labFollowType);
            this.panelFollowType.Controls.Add(this.comboBoxFollowType);
            this.panelFollowType.Location = new System.Drawing.Point(20, 5);
            this.panelFollowType.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panelFollowType.Name = "panelFollowType";
            this.panelFollowType.Size = new System.Drawing.Size(443, 36);
            this.panelFollowType.TabIndex = 0;
            // 
            // labFollowType
            // 
            this.labFollowType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labFollowType.Location = new System.Drawing.Point(27, 3);
            this.labFollowType.Name = "labFollowType";
            this.labFollowType.Size = new System.Drawing.Size(117, 31);
            this.labFollowType.TabIndex = 48;
            this.labFollowType.Text = "跟随类型";
            this.labFollowType.WordWrap = true;
            // 
            // comboBoxFollowType
            // 
            this.comboBoxFollowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFollowType.FormattingEnabled = true;
            this.comboBoxFollowType.Location = new System.Drawing.Point(155, 9);
            this.comboBoxFollowType.Name = "comboBoxFollowType";
            this.comboBoxFollowType.Size = new System.Drawing.Size(210, 20);
            this.comboBoxFollowType.TabIndex = 47;
            this.comboBoxFollowType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFollowType_SelectedIndexChanged);
            // 
            // panelSignalType
            // 
            this.panelSignalType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSignalType.Controls.Add(this.lblSignalType);
            this.panelSignalType.Controls.Add(this.comboBoxSignalType);
            this.panelSignalType.Location = new System.Drawing.Point(20, 51);
            this.panelSignalType.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panelSignalType.Name = "panelSignalType";
            this.panelSignalType.Size = new System.Drawing.Size(443, 36);
            this.panelSignalType.TabIndex = 1;
            // 
            // lblSignalType
            // 
            this.lblSignalType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSignalType.Location = new System.Drawing.Point(27, 3);
            this.lblSignalType.Name = "lblSignalType";
            this.lblSignalType.Size = new System.Drawing.Size(117, 31);
            this.lblSignalType.TabIndex = 73;
            this.lblSignalType.Text = "信号类型";
            this.lblSignalType.WordWrap = true;
            // 
            // comboBoxSignalType
            // 
            this.comboBoxSignalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSignalType.FormattingEnabled = true;
            this.comboBoxSignalType.ItemHeight = 12;
            this.comboBoxSignalType.Location = new System.Drawing.Point(155, 9);
            this.comboBoxSignalType.Name = "comboBoxSignalType";
            this.comboBoxSignalType.Size = new System.Drawing.Size(210, 20);
            this.comboBoxSignalType.TabIndex = 72;
            this.comboBoxSignalType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSignalType_SelectedIndexChanged);
            // 
            // panelFollowCurr
            // 
            this.panelFollowCurr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFollowCurr.Controls.Add(this.panelCurrSig);
            this.panelFollowCurr.Controls.Add(this.panelCurrOutputMax);
            this.panelFollowCurr.Controls.Add(this.panelCurrOutputMin);
            this.panelFollowCurr.Controls.Add(this.panelCurrInitValue);
            this.panelFollowCurr.Location = new System.Drawing.Point(20, 97);
            this.panelFollowCurr.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panelFollowCurr.Name = "panelFollowCurr";
            this.panelFollowCurr.Size = new System.Drawing.Size(443, 144);
            this.panelFollowCurr.TabIndex = 3;
            // 
            // panelCurrSig
            // 
            this.panelCurrSig.Controls.Add(this.labCurrSignalUnit);
            this.panelCurrSig.Controls.Add(this.labCurrSignal);
            this.panelCurrSig.Controls.Add(this.comboBoxCurrSignal);
            this.panelCurrSig.Location = new System.Drawing.Point(0, 0);
            this.panelCurrSig.Margin = new System.Windows.Forms.Padding(0);
            this.panelCurrSig.Name = "panelCurrSig";
            this.panelCurrSig.Size = new System.Drawing.Size(443, 36);
            this.panelCurrSig.TabIndex = 0;
            // 
            // labCurrSignalUnit
            // 
            this.labCurrSignalUnit.AutoSize = true;
            this.labCurrSignalUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCurrSignalUnit.Location = new System.Drawing.Point(371, 12);
            this.labCurrSignalUnit.Name = "labCurrSignalUnit";
            this.labCurrSignalUnit.Size = new System.Drawing.Size(13, 16);
            this.labCurrSignalUnit.TabIndex = 44;
            this.labCurrSignalUnit.Text = "A";
            // 
            // labCurrSignal
            // 
            this.labCurrSignal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCurrSignal.Location = new System.Drawing.Point(27, 3);
            this.labCurrSignal.Name = "labCurrSignal";
            this.labCurrSignal.Size = new System.Drawing.Size(117, 31);
            this.labCurrSignal.TabIndex = 45;
            this.labCurrSignal.Text = "电流信号";
            this.labCurrSignal.WordWrap = true;
            // 
            // comboBoxCurrSignal
            // 
            this.comboBoxCurrSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCurrSignal.FormattingEnabled = true;
            this.comboBoxCurrSignal.ItemHeight = 12;
            this.comboBoxCurrSignal.Location = new System.Drawing.Point(155, 9);
            this.comboBoxCurrSignal.Name = "comboBoxCurrSignal";
            this.comboBoxCurrSignal.Size = new System.Drawing.Size(210, 20);
            this.comboBoxCurrSignal.TabIndex = 36;
            this.comboBoxCurrSignal.SelectedIndexChanged += new System.EventHandler(this.comboBoxSignal_SelectedIndexChanged);
            // 
            // panelCurrOutputMax
            // 
            this.panelCurrOutputMax.Controls.Add(this.labCurrOutputMax);
            this.panelCurrOutputMax.Controls.Add(this.txtCurrOutputMax);
            this.panelCurrOutputMax.Controls.Add(this.labCurrOutputMaxUnit);
            this.panelCurrOutputMax.Location = new System.Drawing.Point(0, 36);
            this.panelCurrOutputMax.Margin = new System.Windows.Forms.Padding(0);
            this.panelCurrOutputMax.Name = "panelCurrOutputMax";
            this.panelCurrOutputMax.Size = new System.Drawing.Size(443, 36);
            this.panelCurrOutputMax.TabIndex = 1;
            // 
            // labCurrOutputMax
            // 
            this.labCurrOutputMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCurrOutputMax.Location = new System.Drawing.Point(27, 3);
            this.labCurrOutputMax.Name = "labCurrOutputMax";
            this.labCurrOutputMax.Size = new System.Drawing.Size(117, 31);
            this.labCurrOutputMax.TabIndex = 34;
            this.labCurrOutputMax.Text = "输出最大值(有符号)";
            this.labCurrOutputMax.WordWrap = true;
            // 
            // txtCurrOutputMax
            // 
            this.txtCurrOutputMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCurrOutputMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCurrOutputMax.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCurrOutputMax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCurrOutputMax.Location = new System.Drawing.Point(155, 6);
            this.txtCurrOutputMax.MaxLength = 15;
            this.txtCurrOutputMax.Name = "txtCurrOutputMax";
            this.txtCurrOutputMax.Size = new System.Drawing.Size(210, 23);
            this.txtCurrOutputMax.TabIndex = 51;
            this.txtCurrOutputMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCurrOutputMax.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCurrOutputMax.TextEncode")));
            this.txtCurrOutputMax.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labCurrOutputMaxUnit
            // 
            this.labCurrOutputMaxUnit.AutoSize = true;
            this.labCurrOutputMaxUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCurrOutputMaxUnit.Location = new System.Drawing.Point(371, 10);
            this.labCurrOutputMaxUnit.Name = "labCurrOutputMaxUnit";
            this.labCurrOutputMaxUnit.Size = new System.Drawing.Size(13, 16);
            this.labCurrOutputMaxUnit.TabIndex = 54;
            this.labCurrOutputMaxUnit.Text = "A";
            // 
            // panelCurrOutputMin
            // 
            this.panelCurrOutputMin.Controls.Add(this.labCurrOutputMin);
            this.panelCurrOutputMin.Controls.Add(this.txtCurrOutputMin);
            this.panelCurrOutputMin.Controls.Add(this.labCurrOutputMinUnit);
            this.panelCurrOutputMin.Location = new System.Drawing.Point(0, 72);
            this.panelCurrOutputMin.Margin = new System.Windows.Forms.Padding(0);
            this.panelCurrOutputMin.Name = "panelCurrOutputMin";
            this.panelCurrOutputMin.Size = new System.Drawing.Size(443, 36);
            this.panelCurrOutputMin.TabIndex = 2;
            // 
            // labCurrOutputMin
            // 
            this.labCurrOutputMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCurrOutputMin.Location = new System.Drawing.Point(27, 3);
            this.labCurrOutputMin.Name = "labCurrOutputMin";
            this.labCurrOutputMin.Size = new System.Drawing.Size(117, 31);
            this.labCurrOutputMin.TabIndex = 52;
            this.labCurrOutputMin.Text = "输出最小值(有符号)";
            this.labCurrOutputMin.WordWrap = true;
            // 
            // txtCurrOutputMin
            // 
            this.txtCurrOutputMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCurrOutputMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCurrOutputMin.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCurrOutputMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCurrOutputMin.Location = new System.Drawing.Point(155, 6);
            this.txtCurrOutputMin.MaxLength = 15;
            this.txtCurrOutputMin.Name = "txtCurrOutputMin";
            this.txtCurrOutputMin.Size = new System.Drawing.Size(210, 23);
            this.txtCurrOutputMin.TabIndex = 53;
            this.txtCurrOutputMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCurrOutputMin.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCurrOutputMin.TextEncode")));
            this.txtCurrOutputMin.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labCurrOutputMinUnit
            // 
            this.labCurrOutputMinUnit.AutoSize = true;
            this.labCurrOutputMinUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCurrOutputMinUnit.Location = new System.Drawing.Point(371, 10);
            this.labCurrOutputMinUnit.Name = "labCurrOutputMinUnit";
            this.labCurrOutputMinUnit.Size = new System.Drawing.Size(13, 16);
            this.labCurrOutputMinUnit.TabIndex = 55;
            this.labCurrOutputMinUnit.Text = "A";
            // 
            // panelCurrInitValue
            // 
            this.panelCurrInitValue.Controls.Add(this.labCurrInitValue);
            this.panelCurrInitValue.Controls.Add(this.txtCurrInitValue);
            this.panelCurrInitValue.Controls.Add(this.labCurrInitValueUnit);
            this.panelCurrInitValue.Location = new System.Drawing.Point(0, 108);
            this.panelCurrInitValue.Margin = new System.Windows.Forms.Padding(0);
            this.panelCurrInitValue.Name = "panelCurrInitValue";
            this.panelCurrInitValue.Size = new System.Drawing.Size(443, 36);
            this.panelCurrInitValue.TabIndex = 9;
            // 
            // labCurrInitValue
            // 
            this.labCurrInitValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCurrInitValue.Location = new System.Drawing.Point(27, 3);
            this.labCurrInitValue.Name = "labCurrInitValue";
            this.labCurrInitValue.Size = new System.Drawing.Size(117, 31);
            this.labCurrInitValue.TabIndex = 62;
            this.labCurrInitValue.Text = "初始电流";
            this.labCurrInitValue.WordWrap = true;
            // 
            // txtCurrInitValue
            // 
            this.txtCurrInitValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCurrInitValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCurrInitValue.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCurrInitValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCurrInitValue.Location = new System.Drawing.Point(155, 6);
            this.txtCurrInitValue.MaxLength = 15;
            this.txtCurrInitValue.Name = "txtCurrInitValue";
            this.txtCurrInitValue.Size = new System.Drawing.Size(210, 23);
            this.txtCurrInitValue.TabIndex = 63;
            this.txtCurrInitValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCurrInitValue.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCurrInitValue.TextEncode")));
            this.txtCurrInitValue.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labCurrInitValueUnit
            // 
            this.labCurrInitValueUnit.AutoSize = true;
            this.labCurrInitValueUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCurrInitValueUnit.Location = new System.Drawing.Point(371, 10);
            this.labCurrInitValueUnit.Name = "labCurrInitValueUnit";
            this.labCurrInitValueUnit.Size = new System.Drawing.Size(13, 16);
            this.labCurrInitValueUnit.TabIndex = 69;
            this.labCurrInitValueUnit.Text = "A";
            // 
            // panelFollowVolt
            // 
            this.panelFollowVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFollowVolt.Controls.Add(this.panelVoltSig);
            this.panelFollowVolt.Controls.Add(this.panelVoltOutputMax);
            this.panelFollowVolt.Controls.Add(this.panelVoltOutputMin);
            this.panelFollowVolt.Controls.Add(this.panelVoltInitValue);
            this.panelFollowVolt.Location = new System.Drawing.Point(20, 405);
            this.panelFollowVolt.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panelFollowVolt.Name = "panelFollowVolt";
            this.panelFollowVolt.Size = new System.Drawing.Size(443, 144);
            this.panelFollowVolt.TabIndex = 4;
            // 
            // panelVoltSig
            // 
            this.panelVoltSig.Controls.Add(this.labVoltSignalUnit);
            this.panelVoltSig.Controls.Add(this.labVoltSignal);
            this.panelVoltSig.Controls.Add(this.comboBoxVoltSignal);
            this.panelVoltSig.Location = new System.Drawing.Point(-1, -1);
            this.panelVoltSig.Margin = new System.Windows.Forms.Padding(0);
            this.panelVoltSig.Name = "panelVoltSig";
            this.panelVoltSig.Size = new System.Drawing.Size(443, 36);
            this.panelVoltSig.TabIndex = 10;
            // 
            // labVoltSignalUnit
            // 
            this.labVoltSignalUnit.AutoSize = true;
            this.labVoltSignalUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labVoltSignalUnit.Location = new System.Drawing.Point(371, 12);
            this.labVoltSignalUnit.Name = "labVoltSignalUnit";
            this.labVoltSignalUnit.Size = new System.Drawing.Size(13, 16);
            this.labVoltSignalUnit.TabIndex = 44;
            this.labVoltSignalUnit.Text = "V";
            // 
            // labVoltSignal
            // 
            this.labVoltSignal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labVoltSignal.Location = new System.Drawing.Point(27, 3);
            this.labVoltSignal.Name = "labVoltSignal";
            this.labVoltSignal.Size = new System.Drawing.Size(117, 31);
            this.labVoltSignal.TabIndex = 45;
            this.labVoltSignal.Text = "电压信号";
            this.labVoltSignal.WordWrap = true;
            // 
            // comboBoxVoltSignal
            // 
            this.comboBoxVoltSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVoltSignal.FormattingEnabled = true;
            this.comboBoxVoltSignal.ItemHeight = 12;
            this.comboBoxVoltSignal.Location = new System.Drawing.Point(155, 9);
            this.comboBoxVoltSignal.Name = "comboBoxVoltSignal";
            this.comboBoxVoltSignal.Size = new System.Drawing.Size(210, 20);
            this.comboBoxVoltSignal.TabIndex = 36;
            this.comboBoxVoltSignal.SelectedIndexChanged += new System.EventHandler(this.comboBoxSignal_SelectedIndexChanged);
            // 
            // panelVoltOutputMax
            // 
            this.panelVoltOutputMax.Controls.Add(this.labVoltOutputMax);
            this.panelVoltOutputMax.Controls.Add(this.txtVoltOutputMax);
            this.panelVoltOutputMax.Controls.Add(this.labVoltOutputMaxUnit);
            this.panelVoltOutputMax.Location = new System.Drawing.Point(-1, 35);
            this.panelVoltOutputMax.Margin = new System.Windows.Forms.Padding(0);
            this.panelVoltOutputMax.Name = "panelVoltOutputMax";
            this.panelVoltOutputMax.Size = new System.Drawing.Size(443, 36);
            this.panelVoltOutputMax.TabIndex = 11;
            // 
            // labVoltOutputMax
            // 
            this.labVoltOutputMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labVoltOutputMax.Location = new System.Drawing.Point(27, 3);
            this.labVoltOutputMax.Name = "labVoltOutputMax";
            this.labVoltOutputMax.Size = new System.Drawing.Size(117, 31);
            this.labVoltOutputMax.TabIndex = 34;
            this.labVoltOutputMax.Text = "输出最大值(有符号)";
            this.labVoltOutputMax.WordWrap = true;
            // 
            // txtVoltOutputMax
            // 
            this.txtVoltOutputMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtVoltOutputMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVoltOutputMax.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtVoltOutputMax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtVoltOutputMax.Location = new System.Drawing.Point(155, 6);
            this.txtVoltOutputMax.MaxLength = 15;
            this.txtVoltOutputMax.Name = "txtVoltOutputMax";
            this.txtVoltOutputMax.Size = new System.Drawing.Size(210, 23);
            this.txtVoltOutputMax.TabIndex = 51;
            this.txtVoltOutputMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVoltOutputMax.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtVoltOutputMax.TextEncode")));
            this.txtVoltOutputMax.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labVoltOutputMaxUnit
            // 
            this.labVoltOutputMaxUnit.AutoSize = true;
            this.labVoltOutputMaxUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labVoltOutputMaxUnit.Location = new System.Drawing.Point(371, 10);
            this.labVoltOutputMaxUnit.Name = "labVoltOutputMaxUnit";
            this.labVoltOutputMaxUnit.Size = new System.Drawing.Size(13, 16);
            this.labVoltOutputMaxUnit.TabIndex = 54;
            this.labVoltOutputMaxUnit.Text = "V";
            // 
            // panelVoltOutputMin
            // 
            this.panelVoltOutputMin.Controls.Add(this.labVoltOutputMin);
            this.panelVoltOutputMin.Controls.Add(this.txtVoltOutputMin);
            this.panelVoltOutputMin.Controls.Add(this.labVoltOutputMinUnit);
            this.panelVoltOutputMin.Location = new System.Drawing.Point(-1, 71);
            this.panelVoltOutputMin.Margin = new System.Windows.Forms.Padding(0);
            this.panelVoltOutputMin.Name = "panelVoltOutputMin";
            this.panelVoltOutputMin.Size = new System.Drawing.Size(443, 36);
            this.panelVoltOutputMin.TabIndex = 12;
            // 
            // labVoltOutputMin
            // 
            this.labVoltOutputMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labVoltOutputMin.Location = new System.Drawing.Point(27, 3);
            this.labVoltOutputMin.Name = "labVoltOutputMin";
            this.labVoltOutputMin.Size = new System.Drawing.Size(117, 31);
            this.labVoltOutputMin.TabIndex = 52;
            this.labVoltOutputMin.Text = "输出最小值(有符号)";
            this.labVoltOutputMin.WordWrap = true;
            // 
            // txtVoltOutputMin
            // 
            this.txtVoltOutputMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtVoltOutputMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVoltOutputMin.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtVoltOutputMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtVoltOutputMin.Location = new System.Drawing.Point(155, 6);
            this.txtVoltOutputMin.MaxLength = 15;
            this.txtVoltOutputMin.Name = "txtVoltOutputMin";
            this.txtVoltOutputMin.Size = new System.Drawing.Size(210, 23);
            this.txtVoltOutputMin.TabIndex = 53;
            this.txtVoltOutputMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVoltOutputMin.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtVoltOutputMin.TextEncode")));
            this.txtVoltOutputMin.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labVoltOutputMinUnit
            // 
            this.labVoltOutputMinUnit.AutoSize = true;
            this.labVoltOutputMinUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labVoltOutputMinUnit.Location = new System.Drawing.Point(371, 10);
            this.labVoltOutputMinUnit.Name = "labVoltOutputMinUnit";
            this.labVoltOutputMinUnit.Size = new System.Drawing.Size(13, 16);
            this.labVoltOutputMinUnit.TabIndex = 55;
            this.labVoltOutputMinUnit.Text = "V";
            // 
            // panelVoltInitValue
            // 
            this.panelVoltInitValue.Controls.Add(this.labVoltInitValue);
            this.panelVoltInitValue.Controls.Add(this.txtVoltInitValue);
            this.panelVoltInitValue.Controls.Add(this.labVoltInitValueUnit);
            this.panelVoltInitValue.Location = new System.Drawing.Point(-1, 107);
            this.panelVoltInitValue.Margin = new System.Windows.Forms.Padding(0);
            this.panelVoltInitValue.Name = "panelVoltInitValue";
            this.panelVoltInitValue.Size = new System.Drawing.Size(443, 36);
            this.panelVoltInitValue.TabIndex = 13;
            // 
            // labVoltInitValue
            // 
            this.labVoltInitValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labVoltInitValue.Location = new System.Drawing.Point(27, 3);
            this.labVoltInitValue.Name = "labVoltInitValue";
            this.labVoltInitValue.Size = new System.Drawing.Size(117, 31);
            this.labVoltInitValue.TabIndex = 62;
            this.labVoltInitValue.Text = "初始电压";
            this.labVoltInitValue.WordWrap = true;
            // 
            // txtVoltInitValue
            // 
            this.txtVoltInitValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtVoltInitValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVoltInitValue.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtVoltInitValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtVoltInitValue.Location = new System.Drawing.Point(155, 6);
            this.txtVoltInitValue.MaxLength = 15;
            this.txtVoltInitValue.Name = "txtVoltInitValue";
            this.txtVoltInitValue.Size = new System.Drawing.Size(210, 23);
            this.txtVoltInitValue.TabIndex = 63;
            this.txtVoltInitValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVoltInitValue.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtVoltInitValue.TextEncode")));
            this.txtVoltInitValue.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            // 
            // labVoltInitValueUnit
            // 
            this.labVoltInitValueUnit.AutoSize = true;
            this.labVoltInitValueUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labVoltInitValueUnit.Location = new System.Drawing.Point(371, 10);
            this.labVoltInitValueUnit.Name = "labVoltInitValueUnit";
            this.labVoltInitValueUnit.Size = new System.Drawing.Size(13, 16);
            this.labVoltInitValueUnit.TabIndex = 69;
            this.labVoltInitValueUnit.Text = "V";
            // 
            // panelFollowPower
            // 
            this.panelFollowPower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFollowPower.Controls.Add(this.panelPowerSig);
            this.panelFollowPower.Controls.Add(this.panelPowerOutputMax);
            this.panelFollowPower.Controls.Add(this.panelPowerOutputMin);
            this.panelFollowPower.Controls.Add(this.panelPowerInitValue);
            this.panelFollowPower.Location = new System.Drawing.Point(20, 251);
            this.panelFollowPower.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panelFollowPower.Name = "panelFollowPower";
            this.panelFollowPower.Size = new System.Drawing.Size(443, 144);
            this.panelFollowPower.TabIndex = 14;
            // 
            // panelPowerSig
            // 
            this.panelPowerSig.Controls.Add(this.labPowerSignalUnit);
            this.panelPowerSig.Controls.Add(this.labPowerSignal);
            this.panelPowerSig.Controls.Add(this.comboBoxPowerSignal);
            this.panelPowerSig.Location = new System.Drawing.Point(-1, -1);
            this.panelPowerSig.Margin = new System.Windows.Forms.Padding(0);
            this.panelPowerSig.Name = "panelPowerSig";
            this.panelPowerSig.Size = new System.Drawing.Size(443, 36);
            this.panelPowerSig.TabIndex = 10;
            // 
            // labPowerSignalUnit
            // 
            this.labPowerSignalUnit.AutoSize = true;
            this.labPowerSignalUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPowerSignalUnit.Location = new System.Drawing.Point(371, 12);
            this.labPowerSignalUnit.Name = "labPowerSignalUnit";
            this.labPowerSignalUnit.Size = new System.Drawing.Size(13, 16);
            this.labPowerSignalUnit.TabIndex = 44;
            this.labPowerSignalUnit.Text = "W";
            // 
            // labPowerSignal
            // 
            this.labPowerSignal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPowerSignal.Location = new System.Drawing.Point(27, 3);
            this.labPowerSignal.Name = "labPowerSignal";
            this.labPowerSignal.Size = new System.Drawing.Size(117, 31);
            this.labPowerSignal.TabIndex = 45;
            this.labPowerSignal.Text = "功率信号";
            this.labPowerSignal.WordWrap = true;
            // 
            // comboBoxPowerSignal
            // 
            this.comboBoxPowerSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPowerSignal.FormattingEnabled = true;
            this.comboBoxPowerSignal.ItemHeight = 12;
            this.comboBoxPowerSignal.Location = new System.Drawing.Point(155, 9);
            this.comboBoxPowerSignal.Name = "comboBoxPowerSignal";
            this.comboBoxPowerSignal.Size = new System.Drawing.Size(210, 20);
            this.comboBoxPowerSignal.TabIndex = 36;
            this.comboBoxPowerSignal.SelectedIndexChanged += new System.EventHandler(this.comboBoxSignal_SelectedIndexChanged);
            // 
            // panelPowerOutputMax
            // 
            this.panelPowerOutputMax.Controls.Add(this.labPowerOutputMax);
            this.panelPowerOutputMax.Controls.Add(this.txtPowerOutputMax);
            this.panelPowerOutputMax.Controls.Add(this.labPowerOutputMaxUnit);
            this.panelPowerOutputMax.Location = new System.Drawing.Point(-1, 35);
            this.panelPowerOutputMax.Margin = new System.Windows.Forms.Padding(0);
            this.panelPowerOutputMax.Name = "panelPowerOutputMax";
            this.panelPowerOutputMax.Size = new System.Drawing.Size(443, 36);
            this.panelPowerOutputMax.TabIndex = 11;
            // 
            // labPowerOutputMax
            // 
            this.labPowerOutputMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPowerOutputMax.Location = new System.Drawing.Point(27, 3);
            this.labPowerOutputMax.Name = "labPowerOutputMax";
            this.labPowerOutputMax.Size = new System.Drawing.Size(117, 31);
            this.labPowerOutputMax.TabIndex = 34;
            this.labPowerOutputMax.Text = "输出最大值(有符号)";
            this.labPowerOutputMax.WordWrap = true;
            // 
            // txtPowerOutputMax
            // 
            this.txtPowerOutputMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPowerOutputMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPowerOutputMax.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPowerOutputMax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPowerOutputMax.Location = new System.Drawing.Point(155, 6);
            this.txtPowerOutputMax.MaxLength = 15;
            this.txtPowerOutputMax.Name = "txtPowerOutputMax";
            this.txtPowerOutputMax.Size = new System.Drawing.Size(210, 23);
            this.txtPowerOutputMax.TabIndex = 51;
            this.txtPowerOutputMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPowerOutputMax.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPowerOutputMax.TextEncode")));
            this.txtPowerOutputMax.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labPowerOutputMaxUnit
            // 
            this.labPowerOutputMaxUnit.AutoSize = true;
            this.labPowerOutputMaxUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPowerOutputMaxUnit.Location = new System.Drawing.Point(371, 10);
            this.labPowerOutputMaxUnit.Name = "labPowerOutputMaxUnit";
            this.labPowerOutputMaxUnit.Size = new System.Drawing.Size(13, 16);
            this.labPowerOutputMaxUnit.TabIndex = 54;
            this.labPowerOutputMaxUnit.Text = "W";
            // 
            // panelPowerOutputMin
            // 
            this.panelPowerOutputMin.Controls.Add(this.labPowerOutputMin);
            this.panelPowerOutputMin.Controls.Add(this.txtPowerOutputMin);
            this.panelPowerOutputMin.Controls.Add(this.labPowerOutputMinUnit);
            this.panelPowerOutputMin.Location = new System.Drawing.Point(-1, 71);
            this.panelPowerOutputMin.Margin = new System.Windows.Forms.Padding(0);
            this.panelPowerOutputMin.Name = "panelPowerOutputMin";
            this.panelPowerOutputMin.Size = new System.Drawing.Size(443, 36);
            this.panelPowerOutputMin.TabIndex = 12;
            // 
            // labPowerOutputMin
            // 
            this.labPowerOutputMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPowerOutputMin.Location = new System.Drawing.Point(27, 3);
            this.labPowerOutputMin.Name = "labPowerOutputMin";
            this.labPowerOutputMin.Size = new System.Drawing.Size(117, 31);
            this.labPowerOutputMin.TabIndex = 52;
            this.labPowerOutputMin.Text = "输出最小值(有符号)";
            this.labPowerOutputMin.WordWrap = true;
            // 
            // txtPowerOutputMin
            // 
            this.txtPowerOutputMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPowerOutputMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPowerOutputMin.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPowerOutputMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPowerOutputMin.Location = new System.Drawing.Point(155, 6);
            this.txtPowerOutputMin.MaxLength = 15;
            this.txtPowerOutputMin.Name = "txtPowerOutputMin";
            this.txtPowerOutputMin.Size = new System.Drawing.Size(210, 23);
            this.txtPowerOutputMin.TabIndex = 53;
            this.txtPowerOutputMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPowerOutputMin.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPowerOutputMin.TextEncode")));
            this.txtPowerOutputMin.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labPowerOutputMinUnit
            // 
            this.labPowerOutputMinUnit.AutoSize = true;
            this.labPowerOutputMinUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPowerOutputMinUnit.Location = new System.Drawing.Point(371, 10);
            this.labPowerOutputMinUnit.Name = "labPowerOutputMinUnit";
            this.labPowerOutputMinUnit.Size = new System.Drawing.Size(13, 16);
            this.labPowerOutputMinUnit.TabIndex = 55;
            this.labPowerOutputMinUnit.Text = "W";
            // 
            // panelPowerInitValue
            // 
            this.panelPowerInitValue.Controls.Add(this.labPowerInitValue);
            this.panelPowerInitValue.Controls.Add(this.txtPowerInitValue);
            this.panelPowerInitValue.Controls.Add(this.labPowerInitValueUnit);
            this.panelPowerInitValue.Location = new System.Drawing.Point(-1, 107);
            this.panelPowerInitValue.Margin = new System.Windows.Forms.Padding(0);
            this.panelPowerInitValue.Name = "panelPowerInitValue";
            this.panelPowerInitValue.Size = new System.Drawing.Size(443, 36);
            this.panelPowerInitValue.TabIndex = 13;
            // 
            // labPowerInitValue
            // 
            this.labPowerInitValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPowerInitValue.Location = new System.Drawing.Point(27, 3);
            this.labPowerInitValue.Name = "labPowerInitValue";
            this.labPowerInitValue.Size = new System.Drawing.Size(117, 31);
            this.labPowerInitValue.TabIndex = 62;
            this.labPowerInitValue.Text = "初始功率";
            this.labPowerInitValue.WordWrap = true;
            // 
            // txtPowerInitValue
            // 
            this.txtPowerInitValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPowerInitValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPowerInitValue.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPowerInitValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPowerInitValue.Location = new System.Drawing.Point(155, 6);
            this.txtPowerInitValue.MaxLength = 15;
            this.txtPowerInitValue.Name = "txtPowerInitValue";
            this.txtPowerInitValue.Size = new System.Drawing.Size(210, 23);
            this.txtPowerInitValue.TabIndex = 63;
            this.txtPowerInitValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPowerInitValue.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPowerInitValue.TextEncode")));
            this.txtPowerInitValue.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labPowerInitValueUnit
            // 
            this.labPowerInitValueUnit.AutoSize = true;
            this.labPowerInitValueUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labPowerInitValueUnit.Location = new System.Drawing.Point(371, 10);
            this.labPowerInitValueUnit.Name = "labPowerInitValueUnit";
            this.labPowerInitValueUnit.Size = new System.Drawing.Size(13, 16);
            this.labPowerInitValueUnit.TabIndex = 69;
            this.labPowerInitValueUnit.Text = "W";
            // 
            // panelCutoff
            // 
            this.panelCutoff.Controls.Add(this.labCutoff);
            this.panelCutoff.Controls.Add(this.txtCutoff);
            this.panelCutoff.Controls.Add(this.labCutoffUnit);
            this.panelCutoff.Location = new System.Drawing.Point(0, 0);
            this.panelCutoff.Margin = new System.Windows.Forms.Padding(0);
            this.panelCutoff.Name = "panelCutoff";
            this.panelCutoff.Size = new System.Drawing.Size(443, 36);
            this.panelCutoff.TabIndex = 5;
            // 
            // labCutoff
            // 
            this.labCutoff.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCutoff.Location = new System.Drawing.Point(27, 3);
            this.labCutoff.Name = "labCutoff";
            this.labCutoff.Size = new System.Drawing.Size(117, 31);
            this.labCutoff.TabIndex = 56;
            this.labCutoff.Text = "截止值";
            this.labCutoff.WordWrap = true;
            // 
            // txtCutoff
            // 
            this.txtCutoff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCutoff.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCutoff.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCutoff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCutoff.Location = new System.Drawing.Point(155, 6);
            this.txtCutoff.MaxLength = 15;
            this.txtCutoff.Name = "txtCutoff";
            this.txtCutoff.Size = new System.Drawing.Size(210, 23);
            this.txtCutoff.TabIndex = 57;
            this.txtCutoff.Text = "0";
            this.txtCutoff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCutoff.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCutoff.TextEncode")));
            this.txtCutoff.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labCutoffUnit
            // 
            this.labCutoffUnit.AutoSize = true;
            this.labCutoffUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCutoffUnit.Location = new System.Drawing.Point(371, 10);
            this.labCutoffUnit.Name = "labCutoffUnit";
            this.labCutoffUnit.Size = new System.Drawing.Size(13, 16);
            this.labCutoffUnit.TabIndex = 60;
            this.labCutoffUnit.Text = "A";
            // 
            // panelCutoffDeviation
            // 
            this.panelCutoffDeviation.Controls.Add(this.labCutoffDeviation);
            this.panelCutoffDeviation.Controls.Add(this.txtCutoffDeviation);
            this.panelCutoffDeviation.Controls.Add(this.labCutoffDeviationUnit);
            this.panelCutoffDeviation.Location = new System.Drawing.Point(0, 36);
            this.panelCutoffDeviation.Margin = new System.Windows.Forms.Padding(0);
            this.panelCutoffDeviation.Name = "panelCutoffDeviation";
            this.panelCutoffDeviation.Size = new System.Drawing.Size(443, 36);
            this.panelCutoffDeviation.TabIndex = 6;
            // 
            // labCutoffDeviation
            // 
            this.labCutoffDeviation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCutoffDeviation.Location = new System.Drawing.Point(27, 3);
            this.labCutoffDeviation.Name = "labCutoffDeviation";
            this.labCutoffDeviation.Size = new System.Drawing.Size(117, 31);
            this.labCutoffDeviation.TabIndex = 58;
            this.labCutoffDeviation.Text = "截止偏差值";
            this.labCutoffDeviation.WordWrap = true;
            // 
            // txtCutoffDeviation
            // 
            this.txtCutoffDeviation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCutoffDeviation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCutoffDeviation.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCutoffDeviation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCutoffDeviation.Location = new System.Drawing.Point(155, 6);
            this.txtCutoffDeviation.MaxLength = 15;
            this.txtCutoffDeviation.Name = "txtCutoffDeviation";
            this.txtCutoffDeviation.Size = new System.Drawing.Size(210, 23);
            this.txtCutoffDeviation.TabIndex = 59;
            this.txtCutoffDeviation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCutoffDeviation.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCutoffDeviation.TextEncode")));
            this.txtCutoffDeviation.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labCutoffDeviationUnit
            // 
            this.labCutoffDeviationUnit.AutoSize = true;
            this.labCutoffDeviationUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCutoffDeviationUnit.Location = new System.Drawing.Point(371, 10);
            this.labCutoffDeviationUnit.Name = "labCutoffDeviationUnit";
            this.labCutoffDeviationUnit.Size = new System.Drawing.Size(13, 16);
            this.labCutoffDeviationUnit.TabIndex = 61;
            this.labCutoffDeviationUnit.Text = "A";
            // 
            // panelLimitTime
            // 
            this.panelLimitTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLimitTime.Controls.Add(this.labLimitTime);
            this.panelLimitTime.Controls.Add(this.txtLimitTime);
            this.panelLimitTime.Controls.Add(this.labLimitTimeUnit);
            this.panelLimitTime.Location = new System.Drawing.Point(20, 641);
            this.panelLimitTime.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panelLimitTime.Name = "panelLimitTime";
            this.panelLimitTime.Size = new System.Drawing.Size(443, 36);
            this.panelLimitTime.TabIndex = 7;
            // 
            // labLimitTime
            // 
            this.labLimitTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labLimitTime.Location = new System.Drawing.Point(27, 3);
            this.labLimitTime.Name = "labLimitTime";
            this.labLimitTime.Size = new System.Drawing.Size(117, 31);
            this.labLimitTime.TabIndex = 65;
            this.labLimitTime.Text = "时间截止";
            this.labLimitTime.WordWrap = true;
            // 
            // txtLimitTime
            // 
            this.txtLimitTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtLimitTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLimitTime.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtLimitTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtLimitTime.Location = new System.Drawing.Point(155, 6);
            this.txtLimitTime.Name = "txtLimitTime";
            this.txtLimitTime.Size = new System.Drawing.Size(210, 23);
            this.txtLimitTime.TabIndex = 66;
            this.txtLimitTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLimitTime.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtLimitTime.TextEncode")));
            this.txtLimitTime.Click += new System.EventHandler(this.txtTimeCutoff_Click);
            this.txtLimitTime.Leave += new System.EventHandler(this.txtTimeCutoff_Leave);
            // 
            // labLimitTimeUnit
            // 
            this.labLimitTimeUnit.AutoSize = true;
            this.labLimitTimeUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labLimitTimeUnit.Location = new System.Drawing.Point(371, 10);
            this.labLimitTimeUnit.Name = "labLimitTimeUnit";
            this.labLimitTimeUnit.Size = new System.Drawing.Size(75, 16);
            this.labLimitTimeUnit.TabIndex = 71;
            this.labLimitTimeUnit.Text = "hh:mm:ss.ms";
            this.labLimitTimeUnit.WordWrap = true;
            // 
            // panelLimitVolt
            // 
            this.panelLimitVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLimitVolt.Controls.Add(this.labLimitVolt);
            this.panelLimitVolt.Controls.Add(this.txtLimitVolt);
            this.panelLimitVolt.Controls.Add(this.labLimitVoltUnit);
            this.panelLimitVolt.Location = new System.Drawing.Point(20, 687);
            this.panelLimitVolt.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panelLimitVolt.Name = "panelLimitVolt";
            this.panelLimitVolt.Size = new System.Drawing.Size(443, 36);
            this.panelLimitVolt.TabIndex = 8;
            // 
            // labLimitVolt
            // 
            this.labLimitVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labLimitVolt.Location = new System.Drawing.Point(27, 3);
            this.labLimitVolt.Name = "labLimitVolt";
            this.labLimitVolt.Size = new System.Drawing.Size(117, 31);
            this.labLimitVolt.TabIndex = 67;
            this.labLimitVolt.Text = "电压截止";
            this.labLimitVolt.WordWrap = true;
            // 
            // txtLimitVolt
            // 
            this.txtLimitVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtLimitVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLimitVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtLimitVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtLimitVolt.Location = new System.Drawing.Point(155, 6);
            this.txtLimitVolt.MaxLength = 15;
            this.txtLimitVolt.Name = "txtLimitVolt";
            this.txtLimitVolt.Size = new System.Drawing.Size(210, 23);
            this.txtLimitVolt.TabIndex = 68;
            this.txtLimitVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLimitVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtLimitVolt.TextEncode")));
            this.txtLimitVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labLimitVoltUnit
            // 
            this.labLimitVoltUnit.AutoSize = true;
            this.labLimitVoltUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labLimitVoltUnit.Location = new System.Drawing.Point(371, 10);
            this.labLimitVoltUnit.Name = "labLimitVoltUnit";
            this.labLimitVoltUnit.Size = new System.Drawing.Size(13, 16);
            this.labLimitVoltUnit.TabIndex = 70;
            this.labLimitVoltUnit.Text = "V";
            // 
            // panellimitCurr
            // 
            this.panellimitCurr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panellimitCurr.Controls.Add(this.labLimitCurr);
            this.panellimitCurr.Controls.Add(this.txtLimitCurr);
            this.panellimitCurr.Controls.Add(this.labLimitCurrUnit);
            this.panellimitCurr.Location = new System.Drawing.Point(20, 733);
            this.panellimitCurr.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panellimitCurr.Name = "panellimitCurr";
            this.panellimitCurr.Size = new System.Drawing.Size(443, 36);
            this.panellimitCurr.TabIndex = 71;
            // 
            // labLimitCurr
            // 
            this.labLimitCurr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labLimitCurr.Location = new System.Drawing.Point(27, 3);
            this.labLimitCurr.Name = "labLimitCurr";
            this.labLimitCurr.Size = new System.Drawing.Size(117, 31);
            this.labLimitCurr.TabIndex = 67;
            this.labLimitCurr.Text = "电流截止";
            this.labLimitCurr.WordWrap = true;
            // 
            // txtLimitCurr
            // 
            this.txtLimitCurr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtLimitCurr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLimitCurr.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtLimitCurr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtLimitCurr.Location = new System.Drawing.Point(155, 6);
            this.txtLimitCurr.MaxLength = 15;
            this.txtLimitCurr.Name = "txtLimitCurr";
            this.txtLimitCurr.Size = new System.Drawing.Size(210, 23);
            this.txtLimitCurr.TabIndex = 68;
            this.txtLimitCurr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLimitCurr.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtLimitCurr.TextEncode")));
            this.txtLimitCurr.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labLimitCurrUnit
            // 
            this.labLimitCurrUnit.AutoSize = true;
            this.labLimitCurrUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labLimitCurrUnit.Location = new System.Drawing.Point(371, 10);
            this.labLimitCurrUnit.Name = "labLimitCurrUnit";
            this.labLimitCurrUnit.Size = new System.Drawing.Size(13, 16);
            this.labLimitCurrUnit.TabIndex = 70;
            this.labLimitCurrUnit.Text = "A";
            // 
            // panelTest
            // 
            this.panelTest.BackColor = System.Drawing.Color.Red;
            this.panelTest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTest.Location = new System.Drawing.Point(20, 779);
            this.panelTest.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelTest.Name = "panelTest";
            this.panelTest.Size = new System.Drawing.Size(443, 5);
            this.panelTest.TabIndex = 71;
            this.panelTest.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(323, 491);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 50;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(139, 491);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 49;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelCutoffAndDeviation
            // 
            this.panelCutoffAndDeviation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCutoffAndDeviation.Controls.Add(this.panelCutoff);
            this.panelCutoffAndDeviation.Controls.Add(this.panelCutoffDeviation);
            this.panelCutoffAndDeviation.Location = new System.Drawing.Point(20, 559);
            this.panelCutoffAndDeviation.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panelCutoffAndDeviation.Name = "panelCutoffAndDeviation";
            this.panelCutoffAndDeviation.Size = new System.Drawing.Size(443, 72);
            this.panelCutoffAndDeviation.TabIndex = 72;
            // 
            // FollowStepWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 540);
            this.Controls.Add(this.panelFollow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FollowStepWnd";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "跟随工步参数";
            this.Load += new System.EventHandler(this.FollowStepWnd_Load);
            this.panelFollow.ResumeLayout(false);
            this.flowLayoutPanel.ResumeLayout(false);
            this.panelFollowType.ResumeLayout(false);
            this.panelSignalType.ResumeLayout(false);
            this.panelFollowCurr.ResumeLayout(false);
            this.panelCurrSig.ResumeLayout(false);
            this.panelCurrSig.PerformLayout();
            this.panelCurrOutputMax.ResumeLayout(false);
            this.panelCurrOutputMax.PerformLayout();
            this.panelCurrOutputMin.ResumeLayout(false);
            this.panelCurrOutputMin.PerformLayout();
            this.panelCurrInitValue.ResumeLayout(false);
            this.panelCurrInitValue.PerformLayout();
            this.panelFollowVolt.ResumeLayout(false);
            this.panelVoltSig.ResumeLayout(false);
            this.panelVoltSig.PerformLayout();
            this.panelVoltOutputMax.ResumeLayout(false);
            this.panelVoltOutputMax.PerformLayout();
            this.panelVoltOutputMin.ResumeLayout(false);
            this.panelVoltOutputMin.PerformLayout();
            this.panelVoltInitValue.ResumeLayout(false);
            this.panelVoltInitValue.PerformLayout();
            this.panelFollowPower.ResumeLayout(false);
            this.panelPowerSig.ResumeLayout(false);
            this.panelPowerSig.PerformLayout();
            this.panelPowerOutputMax.ResumeLayout(false);
            this.panelPowerOutputMax.PerformLayout();
            this.panelPowerOutputMin.ResumeLayout(false);
            this.panelPowerOutputMin.PerformLayout();
            this.panelPowerInitValue.ResumeLayout(false);
            this.panelPowerInitValue.PerformLayout();
            this.panelCutoff.ResumeLayout(false);
            this.panelCutoff.PerformLayout();
            this.panelCutoffDeviation.ResumeLayout(false);
            this.panelCutoffDeviation.PerformLayout();
            this.panelLimitTime.ResumeLayout(false);
            this.panelLimitTime.PerformLayout();
            this.panelLimitVolt.ResumeLayout(false);
            this.panelLimitVolt.PerformLayout();
            this.panellimitCurr.ResumeLayout(false);
            this.panellimitCurr.PerformLayout();
            this.panelCutoffAndDeviation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelFollow;
        private System.Windows.Forms.ComboBox comboBoxCurrSignal;
        private DevComponents.DotNetBar.LabelX labCurrSignal;
        private DevComponents.DotNetBar.LabelX labCurrSignalUnit;
        private DevComponents.DotNetBar.LabelX labCurrOutputMax;
        private DevComponents.DotNetBar.LabelX labFollowType;
        private System.Windows.Forms.ComboBox comboBoxFollowType;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private CommonCtrl.LimitTextBox txtCutoffDeviation;
        private DevComponents.DotNetBar.LabelX labCutoffDeviation;
        private CommonCtrl.LimitTextBox txtCutoff;
        private DevComponents.DotNetBar.LabelX labCutoff;
        private DevComponents.DotNetBar.LabelX labCurrOutputMinUnit;
        private DevComponents.DotNetBar.LabelX labCurrOutputMaxUnit;
        private CommonCtrl.LimitTextBox txtCurrOutputMin;
        private DevComponents.DotNetBar.LabelX labCurrOutputMin;
        private CommonCtrl.LimitTextBox txtCurrOutputMax;
        private DevComponents.DotNetBar.LabelX labCutoffDeviationUnit;
        private DevComponents.DotNetBar.LabelX labCutoffUnit;
        private CommonCtrl.LimitTextBox txtLimitVolt;
        private DevComponents.DotNetBar.LabelX labLimitVolt;
        private CommonCtrl.LimitTextBox txtLimitTime;
        private DevComponents.DotNetBar.LabelX labLimitTime;
        private CommonCtrl.LimitTextBox txtCurrInitValue;
        private DevComponents.DotNetBar.LabelX labCurrInitValue;
        private DevComponents.DotNetBar.LabelX labLimitVoltUnit;
        private DevComponents.DotNetBar.LabelX labCurrInitValueUnit;
        private DevComponents.DotNetBar.LabelX labLimitTimeUnit;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox comboBoxSignalType;
        private DevComponents.DotNetBar.LabelX lblSignalType;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.Panel panelFollowType;
        private System.Windows.Forms.Panel panelSignalType;
        private System.Windows.Forms.Panel panelFollowCurr;
        private System.Windows.Forms.Panel panelCurrSig;
        private System.Windows.Forms.Panel panelFollowVolt;
        private System.Windows.Forms.Panel panelCutoff;
        private System.Windows.Forms.Panel panelCutoffDeviation;
        private System.Windows.Forms.Panel panelLimitTime;
        private System.Windows.Forms.Panel panelLimitVolt;
        private System.Windows.Forms.Panel panelCurrInitValue;
        private System.Windows.Forms.Panel panelCurrOutputMin;
        private System.Windows.Forms.Panel panelCurrOutputMax;
        private System.Windows.Forms.Panel panelVoltSig;
        private DevComponents.DotNetBar.LabelX labVoltSignalUnit;
        private DevComponents.DotNetBar.LabelX labVoltSignal;
        private System.Windows.Forms.ComboBox comboBoxVoltSignal;
        private System.Windows.Forms.Panel panelVoltOutputMax;
        private DevComponents.DotNetBar.LabelX labVoltOutputMax;
        private CommonCtrl.LimitTextBox txtVoltOutputMax;
        private DevComponents.DotNetBar.LabelX labVoltOutputMaxUnit;
        private System.Windows.Forms.Panel panelVoltOutputMin;
        private DevComponents.DotNetBar.LabelX labVoltOutputMin;
        private CommonCtrl.LimitTextBox txtVoltOutputMin;
        private DevComponents.DotNetBar.LabelX labVoltOutputMinUnit;
        private System.Windows.Forms.Panel panelVoltInitValue;
        private DevComponents.DotNetBar.LabelX labVoltInitValue;
        private CommonCtrl.LimitTextBox txtVoltInitValue;
        private DevComponents.DotNetBar.LabelX labVoltInitValueUnit;
        private DevComponents.DotNetBar.LabelX labPowerSignalUnit;
        private DevComponents.DotNetBar.LabelX labPowerSignal;
        private DevComponents.DotNetBar.LabelX labPowerOutputMax;
        private DevComponents.DotNetBar.LabelX labPowerOutputMaxUnit;
        private DevComponents.DotNetBar.LabelX labPowerOutputMin;
        private DevComponents.DotNetBar.LabelX labPowerOutputMinUnit;
        private DevComponents.DotNetBar.LabelX labPowerInitValue;
        private DevComponents.DotNetBar.LabelX labPowerInitValueUnit;
        private System.Windows.Forms.Panel panelFollowPower;
        private System.Windows.Forms.Panel panelPowerSig;
        private System.Windows.Forms.ComboBox comboBoxPowerSignal;
        private System.Windows.Forms.Panel panelPowerOutputMax;
        private CommonCtrl.LimitTextBox txtPowerOutputMax;
        private System.Windows.Forms.Panel panelPowerOutputMin;
        private CommonCtrl.LimitTextBox txtPowerOutputMin;
        private System.Windows.Forms.Panel panelPowerInitValue;
        private CommonCtrl.LimitTextBox txtPowerInitValue;
        private DevComponents.DotNetBar.LabelX labLimitCurr;
        private DevComponents.DotNetBar.LabelX labLimitCurrUnit;
        private System.Windows.Forms.Panel panellimitCurr;
        private CommonCtrl.LimitTextBox txtLimitCurr;
        private System.Windows.Forms.Panel panelTest;
        private System.Windows.Forms.Panel panelCutoffAndDeviation;
    }
}
