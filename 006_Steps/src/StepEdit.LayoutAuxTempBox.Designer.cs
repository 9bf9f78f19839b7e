namespace Steps
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using Microsoft.VisualBasic;
	using Network;
	using Common;
	using CommonCtrl;
	using System.Net.NetworkInformation;
	using System.Net.Sockets;
	using System.Drawing.Drawing2D;
	using Newtonsoft.Json;
	using static CommonCtrl.LimitTextBox;

	public partial class StepEdit : FormEx, IStepDownloadStepGuidFile, ISubStep
	{
		private void InitializeComponentPart4()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepEdit));
			this.txtRecordAuxTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRecordAuxTemp.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtRecordAuxTemp.TextEncode")));
			this.txtRecordAuxTemp.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			this.txtRecordAuxTemp.TextChanged += new System.EventHandler(this.txt_TextChanged);
			this.txtRecordAuxVolt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtRecordAuxVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtRecordAuxVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRecordAuxVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtRecordAuxVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtRecordAuxVolt.Location = new System.Drawing.Point(126, 57);
			this.txtRecordAuxVolt.MaxLength = 7;
			this.txtRecordAuxVolt.Name = "txtRecordAuxVolt";
			this.txtRecordAuxVolt.Size = new System.Drawing.Size(75, 23);
			this.txtRecordAuxVolt.TabIndex = 61;
			this.txtRecordAuxVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRecordAuxVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtRecordAuxVolt.TextEncode")));
			this.txtRecordAuxVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			this.txtRecordAuxVolt.TextChanged += new System.EventHandler(this.txt_TextChanged);
			this.txtRecordAuxTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtRecordAuxTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtRecordAuxTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRecordAuxTime.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtRecordAuxTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtRecordAuxTime.Location = new System.Drawing.Point(126, 32);
			this.txtRecordAuxTime.MaxLength = 7;
			this.txtRecordAuxTime.Name = "txtRecordAuxTime";
			this.txtRecordAuxTime.Size = new System.Drawing.Size(75, 23);
			this.txtRecordAuxTime.TabIndex = 59;
			this.txtRecordAuxTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRecordAuxTime.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtRecordAuxTime.TextEncode")));
			this.txtRecordAuxTime.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			this.txtRecordAuxTime.TextChanged += new System.EventHandler(this.txt_TextChanged);


			this.panelDockContainerAux2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			this.panelDockContainerAux2.Controls.Add(this.panelAux2);
			this.panelDockContainerAux2.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelDockContainerAux2.Location = new System.Drawing.Point(3, 26);
			this.panelDockContainerAux2.Name = "panelDockContainerAux2";
			this.panelDockContainerAux2.Size = new System.Drawing.Size(254, 475);
			this.panelDockContainerAux2.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelDockContainerAux2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.panelDockContainerAux2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.panelDockContainerAux2.Style.GradientAngle = 90;
			this.panelDockContainerAux2.TabIndex = 8;
			// 
			// panelAux2
			// 
			this.panelAux2.BackColor = System.Drawing.SystemColors.Control;
			this.panelAux2.Controls.Add(this.lblValidChlCount);
			this.panelAux2.Controls.Add(this.txtValidAuxCount);
			this.panelAux2.Controls.Add(this.lblCycleIRDiffCurrUnit);
			this.panelAux2.Controls.Add(this.label1lblCycleIRDiffCurr);
			this.panelAux2.Controls.Add(this.txtCycleIRDiffCurr);
			this.panelAux2.Controls.Add(this.lblTempBoxDtdt);
			this.panelAux2.Controls.Add(this.lblTempBoxDTime);
			this.panelAux2.Controls.Add(this.lblTempBoxDTemp);
			this.panelAux2.Controls.Add(this.lblTempBoxDTempUnit);
			this.panelAux2.Controls.Add(this.txtTempBoxDTemp);
			this.panelAux2.Controls.Add(this.txtTempBoxDTime);
			this.panelAux2.Controls.Add(this.lblTempBoxDTimeUnit);
			this.panelAux2.Controls.Add(this.lblCycleIRDiffVolt);
			this.panelAux2.Controls.Add(this.lblCycleIRDiffVoltUnit);
			this.panelAux2.Controls.Add(this.txtCycleIRMainAuxDiffVolt);
			this.panelAux2.Controls.Add(this.lblCycleIRDiffVoltAux);
			this.panelAux2.Controls.Add(this.lblCycleIRValue);
			this.panelAux2.Controls.Add(this.lblCycleIRDiffVoltAuxUnit);
			this.panelAux2.Controls.Add(this.txtCycleIRDiffVoltAux);
			this.panelAux2.Controls.Add(this.lblCycleIRUnit);
			this.panelAux2.Controls.Add(this.txtCycleIRValue);
			this.panelAux2.Controls.Add(this.lblCycleIR);
			this.panelAux2.Controls.Add(this.lblTempContinueH);
			this.panelAux2.Controls.Add(this.lblTempContinueL);
			this.panelAux2.Controls.Add(this.lblTempContinueUnitH);
			this.panelAux2.Controls.Add(this.txtTempContinueH);
			this.panelAux2.Controls.Add(this.lblTempContinueUnitL);
			this.panelAux2.Controls.Add(this.txtTempContinueL);
			this.panelAux2.Controls.Add(this.lblTempContinue);
			this.panelAux2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAux2.Location = new System.Drawing.Point(0, 0);
			this.panelAux2.Name = "panelAux2";
			this.panelAux2.Size = new System.Drawing.Size(254, 475);
			this.panelAux2.TabIndex = 2;
			//
			// lblValidChlCount
			// 
			this.lblValidChlCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblValidChlCount.AutoEllipsis = true;
			this.lblValidChlCount.Location = new System.Drawing.Point(26, 332);
			this.lblValidChlCount.Name = "lblValidChlCount";
			this.lblValidChlCount.Size = new System.Drawing.Size(102, 31);
			this.lblValidChlCount.TabIndex = 136;
			this.lblValidChlCount.Text = "辅助通道有效个数";
			this.lblValidChlCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtValidAuxCount
			// 
			this.txtValidAuxCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtValidAuxCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtValidAuxCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtValidAuxCount.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtValidAuxCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtValidAuxCount.Location = new System.Drawing.Point(132, 336);
			this.txtValidAuxCount.MaxLength = 7;
			this.txtValidAuxCount.Name = "txtValidAuxCount";
			this.txtValidAuxCount.Size = new System.Drawing.Size(75, 23);
			this.txtValidAuxCount.TabIndex = 135;
			this.txtValidAuxCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtValidAuxCount.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtValidAuxCount.TextEncode")));
			this.txtValidAuxCount.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
			// 
			// lblCycleIRDiffCurrUnit
			//
			this.lblCycleIRDiffCurrUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblCycleIRDiffCurrUnit.AutoSize = true;
			this.lblCycleIRDiffCurrUnit.Location = new System.Drawing.Point(213, 211);
			this.lblCycleIRDiffCurrUnit.Name = "lblCycleIRDiffCurrUnit";
			this.lblCycleIRDiffCurrUnit.Size = new System.Drawing.Size(11, 12);
			this.lblCycleIRDiffCurrUnit.TabIndex = 134;
			this.lblCycleIRDiffCurrUnit.Text = "A";
			//
			// label1lblCycleIRDiffCurr
			//
			this.label1lblCycleIRDiffCurr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.label1lblCycleIRDiffCurr.AutoSize = true;
			this.label1lblCycleIRDiffCurr.Location = new System.Drawing.Point(26, 209);
			this.label1lblCycleIRDiffCurr.Name = "label1lblCycleIRDiffCurr";
			this.label1lblCycleIRDiffCurr.Size = new System.Drawing.Size(41, 12);
			this.label1lblCycleIRDiffCurr.TabIndex = 133;
			this.label1lblCycleIRDiffCurr.Text = "电流差";
			//
			// txtCycleIRDiffCurr
			//
			this.txtCycleIRDiffCurr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtCycleIRDiffCurr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtCycleIRDiffCurr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCycleIRDiffCurr.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtCycleIRDiffCurr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtCycleIRDiffCurr.Location = new System.Drawing.Point(132, 206);
			this.txtCycleIRDiffCurr.MaxLength = 7;
			this.txtCycleIRDiffCurr.Name = "txtCycleIRDiffCurr";
			this.txtCycleIRDiffCurr.Size = new System.Drawing.Size(75, 23);
			this.txtCycleIRDiffCurr.TabIndex = 132;
			this.txtCycleIRDiffCurr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCycleIRDiffCurr.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCycleIRDiffCurr.TextEncode")));
			this.txtCycleIRDiffCurr.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			// 
			// lblTempBoxDtdt
			// 
			this.lblTempBoxDtdt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxDtdt.AutoSize = true;
			this.lblTempBoxDtdt.Location = new System.Drawing.Point(26, 241);
			this.lblTempBoxDtdt.Name = "lblTempBoxDtdt";
			this.lblTempBoxDtdt.Size = new System.Drawing.Size(35, 12);
			this.lblTempBoxDtdt.TabIndex = 129;
			this.lblTempBoxDtdt.Text = "dT/dt";
			// 
			// lblTempBoxDTime
			// 
			this.lblTempBoxDTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxDTime.AutoSize = true;
			this.lblTempBoxDTime.Location = new System.Drawing.Point(26, 293);
			this.lblTempBoxDTime.Name = "lblTempBoxDTime";
			this.lblTempBoxDTime.Size = new System.Drawing.Size(77, 12);
			this.lblTempBoxDTime.TabIndex = 130;
			this.lblTempBoxDTime.Text = "时间间隔(dt)";
			// 
			// lblTempBoxDTemp
			// 
			this.lblTempBoxDTemp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxDTemp.AutoSize = true;
			this.lblTempBoxDTemp.Location = new System.Drawing.Point(26, 267);
			this.lblTempBoxDTemp.Name = "lblTempBoxDTemp";
			this.lblTempBoxDTemp.Size = new System.Drawing.Size(65, 12);
			this.lblTempBoxDTemp.TabIndex = 131;
			this.lblTempBoxDTemp.Text = "温度差(dT)";
			// 
			// lblTempBoxDTempUnit
			// 
			this.lblTempBoxDTempUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxDTempUnit.AutoSize = true;
			this.lblTempBoxDTempUnit.Location = new System.Drawing.Point(213, 267);
			this.lblTempBoxDTempUnit.Name = "lblTempBoxDTempUnit";
			this.lblTempBoxDTempUnit.Size = new System.Drawing.Size(17, 12);
			this.lblTempBoxDTempUnit.TabIndex = 126;
			this.lblTempBoxDTempUnit.Text = "℃";
			// 
			// txtTempBoxDTemp
			// 
			this.txtTempBoxDTemp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtTempBoxDTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtTempBoxDTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTempBoxDTemp.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtTempBoxDTemp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtTempBoxDTemp.Location = new System.Drawing.Point(132, 262);
			this.txtTempBoxDTemp.MaxLength = 7;
			this.txtTempBoxDTemp.Name = "txtTempBoxDTemp";
			this.txtTempBoxDTemp.Size = new System.Drawing.Size(75, 23);
			this.txtTempBoxDTemp.TabIndex = 127;
			this.txtTempBoxDTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTempBoxDTemp.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempBoxDTemp.TextEncode")));
			this.txtTempBoxDTemp.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			// 
			// txtTempBoxDTime
			// 
			this.txtTempBoxDTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtTempBoxDTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtTempBoxDTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTempBoxDTime.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtTempBoxDTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtTempBoxDTime.Location = new System.Drawing.Point(132, 290);
			this.txtTempBoxDTime.MaxLength = 7;
			this.txtTempBoxDTime.Name = "txtTempBoxDTime";
			this.txtTempBoxDTime.Size = new System.Drawing.Size(75, 23);
			this.txtTempBoxDTime.TabIndex = 128;
			this.txtTempBoxDTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTempBoxDTime.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempBoxDTime.TextEncode")));
			this.txtTempBoxDTime.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			// 
			// lblTempBoxDTimeUnit
			// 
			this.lblTempBoxDTimeUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxDTimeUnit.AutoSize = true;
			this.lblTempBoxDTimeUnit.Location = new System.Drawing.Point(213, 295);
			this.lblTempBoxDTimeUnit.Name = "lblTempBoxDTimeUnit";
			this.lblTempBoxDTimeUnit.Size = new System.Drawing.Size(11, 12);
			this.lblTempBoxDTimeUnit.TabIndex = 125;
			this.lblTempBoxDTimeUnit.Text = "s";
			//
			// lblCycleIRDiffVolt
			//
			this.lblCycleIRDiffVolt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblCycleIRDiffVolt.AutoSize = true;
			this.lblCycleIRDiffVolt.Location = new System.Drawing.Point(26, 181);
			this.lblCycleIRDiffVolt.Name = "lblCycleIRDiffVolt";
			this.lblCycleIRDiffVolt.Size = new System.Drawing.Size(41, 12);
			this.lblCycleIRDiffVolt.TabIndex = 124;
			this.lblCycleIRDiffVolt.Text = "主辅差";
			//
			// lblCycleIRDiffVoltUnit
			// 
			this.lblCycleIRDiffVoltUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblCycleIRDiffVoltUnit.AutoSize = true;
			this.lblCycleIRDiffVoltUnit.Location = new System.Drawing.Point(213, 183);
			this.lblCycleIRDiffVoltUnit.Name = "lblCycleIRDiffVoltUnit";
			this.lblCycleIRDiffVoltUnit.Size = new System.Drawing.Size(11, 12);
			this.lblCycleIRDiffVoltUnit.TabIndex = 122;
			this.lblCycleIRDiffVoltUnit.Text = "V";
			//
			// txtCycleIRMainAuxDiffVolt
			//
			this.txtCycleIRMainAuxDiffVolt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtCycleIRMainAuxDiffVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtCycleIRMainAuxDiffVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCycleIRMainAuxDiffVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtCycleIRMainAuxDiffVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtCycleIRMainAuxDiffVolt.Location = new System.Drawing.Point(132, 178);
			this.txtCycleIRMainAuxDiffVolt.MaxLength = 7;
			this.txtCycleIRMainAuxDiffVolt.Name = "txtCycleIRMainAuxDiffVolt";
			this.txtCycleIRMainAuxDiffVolt.Size = new System.Drawing.Size(75, 23);
			this.txtCycleIRMainAuxDiffVolt.TabIndex = 123;
			this.txtCycleIRMainAuxDiffVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCycleIRMainAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCycleIRMainAuxDiffVolt.TextEncode")));
			this.txtCycleIRMainAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			// 
			// lblCycleIRDiffVoltAux
			//
			this.lblCycleIRDiffVoltAux.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblCycleIRDiffVoltAux.AutoSize = true;
			this.lblCycleIRDiffVoltAux.Location = new System.Drawing.Point(26, 154);
			this.lblCycleIRDiffVoltAux.Name = "lblCycleIRDiffVoltAux";
			this.lblCycleIRDiffVoltAux.Size = new System.Drawing.Size(65, 12);
			this.lblCycleIRDiffVoltAux.TabIndex = 120;
			this.lblCycleIRDiffVoltAux.Text = "辅助电压差";
			//
			// lblCycleIRValue
			//
			this.lblCycleIRValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblCycleIRValue.AutoSize = true;
			this.lblCycleIRValue.Location = new System.Drawing.Point(26, 126);
			this.lblCycleIRValue.Name = "lblCycleIRValue";
			this.lblCycleIRValue.Size = new System.Drawing.Size(41, 12);
			this.lblCycleIRValue.TabIndex = 121;
			this.lblCycleIRValue.Text = "阻抗值";
			//
			// lblCycleIRDiffVoltAuxUnit
			// 
			this.lblCycleIRDiffVoltAuxUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblCycleIRDiffVoltAuxUnit.AutoSize = true;
			this.lblCycleIRDiffVoltAuxUnit.Location = new System.Drawing.Point(213, 157);
			this.lblCycleIRDiffVoltAuxUnit.Name = "lblCycleIRDiffVoltAuxUnit";
			this.lblCycleIRDiffVoltAuxUnit.Size = new System.Drawing.Size(11, 12);
			this.lblCycleIRDiffVoltAuxUnit.TabIndex = 117;
			this.lblCycleIRDiffVoltAuxUnit.Text = "V";
			//
			// txtCycleIRDiffVoltAux
			//
			this.txtCycleIRDiffVoltAux.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtCycleIRDiffVoltAux.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtCycleIRDiffVoltAux.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCycleIRDiffVoltAux.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtCycleIRDiffVoltAux.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtCycleIRDiffVoltAux.Location = new System.Drawing.Point(132, 151);
			this.txtCycleIRDiffVoltAux.MaxLength = 7;
			this.txtCycleIRDiffVoltAux.Name = "txtCycleIRDiffVoltAux";
			this.txtCycleIRDiffVoltAux.Size = new System.Drawing.Size(75, 23);
			this.txtCycleIRDiffVoltAux.TabIndex = 119;
			this.txtCycleIRDiffVoltAux.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCycleIRDiffVoltAux.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCycleIRDiffVoltAux.TextEncode")));
			this.txtCycleIRDiffVoltAux.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			//
			// lblCycleIRUnit
			// 
			this.lblCycleIRUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblCycleIRUnit.AutoSize = true;
			this.lblCycleIRUnit.Location = new System.Drawing.Point(213, 128);
			this.lblCycleIRUnit.Name = "lblCycleIRUnit";
			this.lblCycleIRUnit.Size = new System.Drawing.Size(17, 12);
			this.lblCycleIRUnit.TabIndex = 116;
			this.lblCycleIRUnit.Text = "Ω";
			//
			// txtCycleIRValue
			//
			this.txtCycleIRValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtCycleIRValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtCycleIRValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCycleIRValue.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtCycleIRValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtCycleIRValue.Location = new System.Drawing.Point(132, 123);
			this.txtCycleIRValue.MaxLength = 7;
			this.txtCycleIRValue.Name = "txtCycleIRValue";
			this.txtCycleIRValue.Size = new System.Drawing.Size(75, 23);
			this.txtCycleIRValue.TabIndex = 118;
			this.txtCycleIRValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCycleIRValue.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCycleIRValue.TextEncode")));
			this.txtCycleIRValue.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			//
			// lblCycleIR
			// 
			this.lblCycleIR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblCycleIR.AutoSize = true;
			this.lblCycleIR.Location = new System.Drawing.Point(26, 98);
			this.lblCycleIR.Name = "lblCycleIR";
			this.lblCycleIR.Size = new System.Drawing.Size(53, 12);
			this.lblCycleIR.TabIndex = 115;
			this.lblCycleIR.Text = "回路阻抗";
			// 
			// lblTempContinueH
			// 
			this.lblTempContinueH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempContinueH.AutoSize = true;
			this.lblTempContinueH.Location = new System.Drawing.Point(26, 69);
			this.lblTempContinueH.Name = "lblTempContinueH";
			this.lblTempContinueH.Size = new System.Drawing.Size(53, 12);
			this.lblTempContinueH.TabIndex = 113;
			this.lblTempContinueH.Text = "温度上限";
			// 
			// lblTempContinueL
			// 
			this.lblTempContinueL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempContinueL.AutoSize = true;
			this.lblTempContinueL.Location = new System.Drawing.Point(26, 40);
			this.lblTempContinueL.Name = "lblTempContinueL";
			this.lblTempContinueL.Size = new System.Drawing.Size(53, 12);
			this.lblTempContinueL.TabIndex = 114;
			this.lblTempContinueL.Text = "温度下限";
			// 
			// lblTempContinueUnitH
			// 
			this.lblTempContinueUnitH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempContinueUnitH.AutoSize = true;
			this.lblTempContinueUnitH.Location = new System.Drawing.Point(213, 72);
			this.lblTempContinueUnitH.Name = "lblTempContinueUnitH";
			this.lblTempContinueUnitH.Size = new System.Drawing.Size(17, 12);
			this.lblTempContinueUnitH.TabIndex = 110;
			this.lblTempContinueUnitH.Text = "℃";
			// 
			// txtTempContinueH
			// 
			this.txtTempContinueH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtTempContinueH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtTempContinueH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTempContinueH.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtTempContinueH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtTempContinueH.Location = new System.Drawing.Point(132, 66);
			this.txtTempContinueH.MaxLength = 7;
			this.txtTempContinueH.Name = "txtTempContinueH";
			this.txtTempContinueH.Size = new System.Drawing.Size(75, 23);
			this.txtTempContinueH.TabIndex = 112;
			this.txtTempContinueH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTempContinueH.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempContinueH.TextEncode")));
			this.txtTempContinueH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			// 
			// lblTempContinueUnitL
			// 
			this.lblTempContinueUnitL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempContinueUnitL.AutoSize = true;
			this.lblTempContinueUnitL.Location = new System.Drawing.Point(213, 43);
			this.lblTempContinueUnitL.Name = "lblTempContinueUnitL";
			this.lblTempContinueUnitL.Size = new System.Drawing.Size(17, 12);
			this.lblTempContinueUnitL.TabIndex = 109;
			this.lblTempContinueUnitL.Text = "℃";
			// 
			// txtTempContinueL
			// 
			this.txtTempContinueL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtTempContinueL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtTempContinueL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTempContinueL.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtTempContinueL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtTempContinueL.Location = new System.Drawing.Point(132, 37);
			this.txtTempContinueL.MaxLength = 7;
			this.txtTempContinueL.Name = "txtTempContinueL";
			this.txtTempContinueL.Size = new System.Drawing.Size(75, 23);
			this.txtTempContinueL.TabIndex = 111;
			this.txtTempContinueL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTempContinueL.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempContinueL.TextEncode")));
			this.txtTempContinueL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			// 
			// lblTempContinue
			// 
			this.lblTempContinue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempContinue.AutoSize = true;
			this.lblTempContinue.Location = new System.Drawing.Point(26, 12);
			this.lblTempContinue.Name = "lblTempContinue";
			this.lblTempContinue.Size = new System.Drawing.Size(53, 12);
			this.lblTempContinue.TabIndex = 108;
			this.lblTempContinue.Text = "温度接续";
			// 
			// panelDockContainer1
			// 
			this.panelDockContainer1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelDockContainer1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			this.panelDockContainer1.Controls.Add(this.panelPreset);
			this.panelDockContainer1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelDockContainer1.Location = new System.Drawing.Point(3, 26);
			this.panelDockContainer1.Name = "panelDockContainer1";
			this.panelDockContainer1.Size = new System.Drawing.Size(254, 475);
			this.panelDockContainer1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelDockContainer1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.panelDockContainer1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.panelDockContainer1.Style.GradientAngle = 90;
			this.panelDockContainer1.TabIndex = 10;
			// 
			// panelPreset
			// 
			this.panelPreset.Controls.Add(this.labelTempTolerance);
			this.panelPreset.Controls.Add(this.txtTempTolerance);
			this.panelPreset.Controls.Add(this.labelTempToleranceUnit);
			this.panelPreset.Controls.Add(this.labelPressTolerance);
			this.panelPreset.Controls.Add(this.txtPressTolerance);
			this.panelPreset.Controls.Add(this.labelPressToleranceUnit);
			this.panelPreset.Controls.Add(this.labelPreTemperature);
			this.panelPreset.Controls.Add(this.txtPreTemperature);
			this.panelPreset.Controls.Add(this.labelPreTemperatureUnit);
			this.panelPreset.Controls.Add(this.labelPrePressure);
			this.panelPreset.Controls.Add(this.txtPrePressure);
			this.panelPreset.Controls.Add(this.labelPrePressureUnit);
			this.panelPreset.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPreset.Location = new System.Drawing.Point(0, 0);
			this.panelPreset.Name = "panelPreset";
			this.panelPreset.Size = new System.Drawing.Size(254, 475);
			this.panelPreset.TabIndex = 0;
			//
			// labelTempTolerance
			// 
			this.labelTempTolerance.AutoSize = true;
			this.labelTempTolerance.Location = new System.Drawing.Point(14, 125);
			this.labelTempTolerance.Name = "labelTempTolerance";
			this.labelTempTolerance.Size = new System.Drawing.Size(53, 12);
			this.labelTempTolerance.TabIndex = 104;
			this.labelTempTolerance.Text = "温度公差";
			this.labelTempTolerance.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
			//
			// txtTempTolerance
			// 
			this.txtTempTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTempTolerance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtTempTolerance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTempTolerance.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtTempTolerance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtTempTolerance.Location = new System.Drawing.Point(107, 121);
			this.txtTempTolerance.MaxLength = 7;
			this.txtTempTolerance.Name = "txtTempTolerance";
			this.txtTempTolerance.Size = new System.Drawing.Size(102, 23);
			this.txtTempTolerance.TabIndex = 103;
			this.txtTempTolerance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTempTolerance.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempTolerance.TextEncode")));
			this.txtTempTolerance.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			this.txtTempTolerance.TextChanged += new System.EventHandler(this.txt_TextChanged);
			//
			// labelTempToleranceUnit
			// 
			this.labelTempToleranceUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.labelTempToleranceUnit.AutoSize = true;
			this.labelTempToleranceUnit.Location = new System.Drawing.Point(214, 127);
			this.labelTempToleranceUnit.Name = "labelTempToleranceUnit";
			this.labelTempToleranceUnit.Size = new System.Drawing.Size(17, 12);
			this.labelTempToleranceUnit.TabIndex = 102;
			this.labelTempToleranceUnit.Text = "℃";
			this.labelTempToleranceUnit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
			//
			// labelPressTolerance
			// 
			this.labelPressTolerance.AutoSize = true;
			this.labelPressTolerance.Location = new System.Drawing.Point(14, 90);
			this.labelPressTolerance.Name = "labelPressTolerance";
			this.labelPressTolerance.Size = new System.Drawing.Size(53, 12);
			this.labelPressTolerance.TabIndex = 101;
			this.labelPressTolerance.Text = "压力公差";
			this.labelPressTolerance.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
			//
			// txtPressTolerance
			// 
			this.txtPressTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPressTolerance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtPressTolerance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPressTolerance.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtPressTolerance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtPressTolerance.Location = new System.Drawing.Point(107, 86);
			this.txtPressTolerance.MaxLength = 7;
			this.txtPressTolerance.Name = "txtPressTolerance";
			this.txtPressTolerance.Size = new System.Drawing.Size(102, 23);
			this.txtPressTolerance.TabIndex = 100;
			this.txtPressTolerance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPressTolerance.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPressTolerance.TextEncode")));
			this.txtPressTolerance.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			this.txtPressTolerance.TextChanged += new System.EventHandler(this.txt_TextChanged);
			//
			// labelPressToleranceUnit
			// 
			this.labelPressToleranceUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.labelPressToleranceUnit.AutoSize = true;
			this.labelPressToleranceUnit.Location = new System.Drawing.Point(214, 92);
			this.labelPressToleranceUnit.Name = "labelPressToleranceUnit";
			this.labelPressToleranceUnit.Size = new System.Drawing.Size(17, 12);
			this.labelPressToleranceUnit.TabIndex = 99;
			this.labelPressToleranceUnit.Text = "Kg";
			this.labelPressToleranceUnit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
			//
			// labelPreTemperature
			// 
			this.labelPreTemperature.AutoSize = true;
			this.labelPreTemperature.Location = new System.Drawing.Point(14, 55);
			this.labelPreTemperature.Name = "labelPreTemperature";
			this.labelPreTemperature.Size = new System.Drawing.Size(53, 12);
			this.labelPreTemperature.TabIndex = 98;
			this.labelPreTemperature.Text = "预设温度";
			this.labelPreTemperature.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
			//
			// txtPreTemperature
			// 
			this.txtPreTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPreTemperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtPreTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPreTemperature.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtPreTemperature.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtPreTemperature.Location = new System.Drawing.Point(107, 51);
			this.txtPreTemperature.MaxLength = 7;
			this.txtPreTemperature.Name = "txtPreTemperature";
			this.txtPreTemperature.Size = new System.Drawing.Size(102, 23);
			this.txtPreTemperature.TabIndex = 97;
			this.txtPreTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPreTemperature.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPreTemperature.TextEncode")));
			this.txtPreTemperature.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			this.txtPreTemperature.TextChanged += new System.EventHandler(this.txt_TextChanged);
			//
			// labelPreTemperatureUnit
			// 
			this.labelPreTemperatureUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.labelPreTemperatureUnit.AutoSize = true;
			this.labelPreTemperatureUnit.Location = new System.Drawing.Point(214, 57);
			this.labelPreTemperatureUnit.Name = "labelPreTemperatureUnit";
			this.labelPreTemperatureUnit.Size = new System.Drawing.Size(17, 12);
			this.labelPreTemperatureUnit.TabIndex = 96;
			this.labelPreTemperatureUnit.Text = "℃";
			this.labelPreTemperatureUnit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
			//
			// labelPrePressure
			// 
			this.labelPrePressure.AutoSize = true;
			this.labelPrePressure.Location = new System.Drawing.Point(14, 20);
			this.labelPrePressure.Name = "labelPrePressure";
			this.labelPrePressure.Size = new System.Drawing.Size(53, 12);
			this.labelPrePressure.TabIndex = 95;
			this.labelPrePressure.Text = "预设压力";
			this.labelPrePressure.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
			//
			// txtPrePressure
			// 
			this.txtPrePressure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPrePressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtPrePressure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPrePressure.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtPrePressure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtPrePressure.Location = new System.Drawing.Point(107, 16);
			this.txtPrePressure.MaxLength = 7;
			this.txtPrePressure.Name = "txtPrePressure";
			this.txtPrePressure.Size = new System.Drawing.Size(102, 23);
			this.txtPrePressure.TabIndex = 94;
			this.txtPrePressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPrePressure.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPrePressure.TextEncode")));
			this.txtPrePressure.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			this.txtPrePressure.TextChanged += new System.EventHandler(this.txt_TextChanged);
			//
			// labelPrePressureUnit
			// 
			this.labelPrePressureUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.labelPrePressureUnit.AutoSize = true;
			this.labelPrePressureUnit.Location = new System.Drawing.Point(214, 22);
			this.labelPrePressureUnit.Name = "labelPrePressureUnit";
			this.labelPrePressureUnit.Size = new System.Drawing.Size(17, 12);
			this.labelPrePressureUnit.TabIndex = 93;
			this.labelPrePressureUnit.Text = "Kg";
			this.labelPrePressureUnit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
			// 
			// panelDockContainerTempBox
			// 
			this.panelDockContainerTempBox.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			this.panelDockContainerTempBox.Controls.Add(this.panelTempBox);
			this.panelDockContainerTempBox.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelDockContainerTempBox.Location = new System.Drawing.Point(3, 26);
			this.panelDockContainerTempBox.Name = "panelDockContainerTempBox";
			this.panelDockContainerTempBox.Size = new System.Drawing.Size(254, 475);
			this.panelDockContainerTempBox.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelDockContainerTempBox.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.panelDockContainerTempBox.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.panelDockContainerTempBox.Style.GradientAngle = 90;
			this.panelDockContainerTempBox.TabIndex = 6;
			// 
			// panelTempBox
			// 
			this.panelTempBox.BackColor = System.Drawing.SystemColors.Control;
			this.panelTempBox.Controls.Add(this.lblTempBoxPressL);
			this.panelTempBox.Controls.Add(this.lblTempBoxPressLUnit);
			this.panelTempBox.Controls.Add(this.txtTempBoxPressL);
			this.panelTempBox.Controls.Add(this.lblTempBoxTempL);
			this.panelTempBox.Controls.Add(this.lblTempBoxTempH);
			this.panelTempBox.Controls.Add(this.lblTempBoxPressH);
			this.panelTempBox.Controls.Add(this.lblTempBoxPrt);
			this.panelTempBox.Controls.Add(this.lblTempBoxTempHUnit);
			this.panelTempBox.Controls.Add(this.txtTempBoxTempH);
			this.panelTempBox.Controls.Add(this.txtTempBoxTempL);
			this.panelTempBox.Controls.Add(this.lblTempBoxPressHUnit);
			this.panelTempBox.Controls.Add(this.lblTempBoxTempLUnit);
			this.panelTempBox.Controls.Add(this.txtTempBoxPressH);
			this.panelTempBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTempBox.Location = new System.Drawing.Point(0, 0);
			this.panelTempBox.Name = "panelTempBox";
			this.panelTempBox.Size = new System.Drawing.Size(254, 475);
			this.panelTempBox.TabIndex = 2;
			//
			// lblTempBoxPressL
			//
			this.lblTempBoxPressL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxPressL.AutoSize = true;
			this.lblTempBoxPressL.Location = new System.Drawing.Point(29, 111);
			this.lblTempBoxPressL.Name = "lblTempBoxPressL";
			this.lblTempBoxPressL.Size = new System.Drawing.Size(53, 12);
			this.lblTempBoxPressL.TabIndex = 97;
			this.lblTempBoxPressL.Text = "压力下限";
			// 
			// lblTempBoxPressLUnit
			// 
			this.lblTempBoxPressLUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxPressLUnit.AutoSize = true;
			this.lblTempBoxPressLUnit.Location = new System.Drawing.Point(206, 111);
			this.lblTempBoxPressLUnit.Name = "lblTempBoxPressLUnit";
			this.lblTempBoxPressLUnit.Size = new System.Drawing.Size(17, 12);
			this.lblTempBoxPressLUnit.TabIndex = 95;
			this.lblTempBoxPressLUnit.Text = "Kg";
			// 
			// txtTempBoxPressL
			// 
			this.txtTempBoxPressL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtTempBoxPressL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtTempBoxPressL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTempBoxPressL.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtTempBoxPressL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtTempBoxPressL.Location = new System.Drawing.Point(122, 107);
			this.txtTempBoxPressL.MaxLength = 7;
			this.txtTempBoxPressL.Name = "txtTempBoxPressL";
			this.txtTempBoxPressL.Size = new System.Drawing.Size(75, 23);
			this.txtTempBoxPressL.TabIndex = 96;
			this.txtTempBoxPressL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTempBoxPressL.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempBoxPressL.TextEncode")));
			this.txtTempBoxPressL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			// 
			// lblTempBoxTempL
			//
			this.lblTempBoxTempL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxTempL.AutoSize = true;
			this.lblTempBoxTempL.Location = new System.Drawing.Point(29, 63);
			this.lblTempBoxTempL.Name = "lblTempBoxTempL";
			this.lblTempBoxTempL.Size = new System.Drawing.Size(53, 12);
			this.lblTempBoxTempL.TabIndex = 89;
			this.lblTempBoxTempL.Text = "温度下限";
			// 
			// lblTempBoxTempH
			// 
			this.lblTempBoxTempH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxTempH.AutoSize = true;
			this.lblTempBoxTempH.Location = new System.Drawing.Point(29, 37);
			this.lblTempBoxTempH.Name = "lblTempBoxTempH";
			this.lblTempBoxTempH.Size = new System.Drawing.Size(53, 12);
			this.lblTempBoxTempH.TabIndex = 90;
			this.lblTempBoxTempH.Text = "温度上限";
			// 
			// lblTempBoxPressH
			//
			this.lblTempBoxPressH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxPressH.AutoSize = true;
			this.lblTempBoxPressH.Location = new System.Drawing.Point(29, 86);
			this.lblTempBoxPressH.Name = "lblTempBoxPressH";
			this.lblTempBoxPressH.Size = new System.Drawing.Size(53, 12);
			this.lblTempBoxPressH.TabIndex = 88;
			this.lblTempBoxPressH.Text = "压力上限";
			// 
			// lblTempBoxPrt
			// 
			this.lblTempBoxPrt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxPrt.AutoSize = true;
			this.lblTempBoxPrt.Location = new System.Drawing.Point(29, 11);
			this.lblTempBoxPrt.Name = "lblTempBoxPrt";
			this.lblTempBoxPrt.Size = new System.Drawing.Size(53, 12);
			this.lblTempBoxPrt.TabIndex = 81;
			this.lblTempBoxPrt.Text = "温箱保护";
			// 
			// lblTempBoxTempHUnit
			// 
			this.lblTempBoxTempHUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxTempHUnit.AutoSize = true;
			this.lblTempBoxTempHUnit.Location = new System.Drawing.Point(206, 37);
			this.lblTempBoxTempHUnit.Name = "lblTempBoxTempHUnit";
			this.lblTempBoxTempHUnit.Size = new System.Drawing.Size(17, 12);
			this.lblTempBoxTempHUnit.TabIndex = 23;
			this.lblTempBoxTempHUnit.Text = "℃";
			// 
			// txtTempBoxTempH
			// 
			this.txtTempBoxTempH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtTempBoxTempH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtTempBoxTempH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTempBoxTempH.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtTempBoxTempH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtTempBoxTempH.Location = new System.Drawing.Point(122, 32);
			this.txtTempBoxTempH.MaxLength = 7;
			this.txtTempBoxTempH.Name = "txtTempBoxTempH";
			this.txtTempBoxTempH.Size = new System.Drawing.Size(75, 23);
			this.txtTempBoxTempH.TabIndex = 21;
			this.txtTempBoxTempH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTempBoxTempH.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempBoxTempH.TextEncode")));
			this.txtTempBoxTempH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			// 
			// txtTempBoxTempL
			// 
			this.txtTempBoxTempL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtTempBoxTempL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtTempBoxTempL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTempBoxTempL.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtTempBoxTempL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtTempBoxTempL.Location = new System.Drawing.Point(122, 57);
			this.txtTempBoxTempL.MaxLength = 7;
			this.txtTempBoxTempL.Name = "txtTempBoxTempL";
			this.txtTempBoxTempL.Size = new System.Drawing.Size(75, 23);
			this.txtTempBoxTempL.TabIndex = 24;
			this.txtTempBoxTempL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTempBoxTempL.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempBoxTempL.TextEncode")));
			this.txtTempBoxTempL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			// 
			// lblTempBoxPressHUnit
			//
			this.lblTempBoxPressHUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxPressHUnit.AutoSize = true;
			this.lblTempBoxPressHUnit.Location = new System.Drawing.Point(206, 86);
			this.lblTempBoxPressHUnit.Name = "lblTempBoxPressHUnit";
			this.lblTempBoxPressHUnit.Size = new System.Drawing.Size(17, 12);
			this.lblTempBoxPressHUnit.TabIndex = 20;
			this.lblTempBoxPressHUnit.Text = "Kg";
			// 
			// lblTempBoxTempLUnit
			// 
			this.lblTempBoxTempLUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblTempBoxTempLUnit.AutoSize = true;
			this.lblTempBoxTempLUnit.Location = new System.Drawing.Point(206, 63);
			this.lblTempBoxTempLUnit.Name = "lblTempBoxTempLUnit";
			this.lblTempBoxTempLUnit.Size = new System.Drawing.Size(17, 12);
			this.lblTempBoxTempLUnit.TabIndex = 18;
			this.lblTempBoxTempLUnit.Text = "℃";
			// 
			// txtTempBoxPressH
			// 
			this.txtTempBoxPressH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.txtTempBoxPressH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
			this.txtTempBoxPressH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTempBoxPressH.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.txtTempBoxPressH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
			this.txtTempBoxPressH.Location = new System.Drawing.Point(122, 82);
			this.txtTempBoxPressH.MaxLength = 7;
			this.txtTempBoxPressH.Name = "txtTempBoxPressH";
			this.txtTempBoxPressH.Size = new System.Drawing.Size(75, 23);
			this.txtTempBoxPressH.TabIndex = 26;
			this.txtTempBoxPressH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTempBoxPressH.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempBoxPressH.TextEncode")));
			this.txtTempBoxPressH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
			this.panelDockContainerOther.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			this.panelDockContainerOther.Controls.Add(this.PanelOther);
			this.panelDockContainerOther.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelDockContainerOther.Location = new System.Drawing.Point(3, 26);
			this.panelDockContainerOther.Name = "panelDockContainerOther";
			this.panelDockContainerOther.Size = new System.Drawing.Size(254, 475);
			this.panelDockContainerOther.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelDockContainerOther.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.panelDockContainerOther.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.panelDockContainerOther.Style.GradientAngle = 90;
			this.panelDockContainerOther.TabIndex = 4;
			this.panelDockContainerOther.Text = "其他";
			// 
			// PanelOther
			// 
			this.PanelOther.BackColor = System.Drawing.SystemColors.Control;
			this.PanelOther.Controls.Add(this.lblPlatVolt);
			this.PanelOther.Controls.Add(this.lblPlatType2);
			this.PanelOther.Controls.Add(this.lblPlatType1);
			this.PanelOther.Controls.Add(this.lblPlatType3);
			this.PanelOther.Controls.Add(this.lblBfgs);
			this.PanelOther.Controls.Add(this.lblDelayContinueType);
			this.PanelOther.Controls.Add(this.lblDelayStepType);
			this.PanelOther.Controls.Add(this.lblDelayMainAuxType);
			this.PanelOther.Controls.Add(this.lblDelayType);
			this.PanelOther.Controls.Add(this.lblPlat1);
			this.PanelOther.Controls.Add(this.txtPlat1);
			this.PanelOther.Controls.Add(this.txtPlat2);
			this.PanelOther.Controls.Add(this.lblPlat3);
			this.PanelOther.Controls.Add(this.lblPlat2);
			this.PanelOther.Controls.Add(this.txtPlat3);
			this.PanelOther.Controls.Add(this.lblBfgsVoltUnit);
			this.PanelOther.Controls.Add(this.txtBfgsVolt);
			this.PanelOther.Controls.Add(this.lblBfgsTime);
			this.PanelOther.Controls.Add(this.lblBfgsTimeUnit);
			this.PanelOther.Controls.Add(this.lblBfgsVolt);
			this.PanelOther.Controls.Add(this.txtBfgsTime);
			this.PanelOther.Controls.Add(this.lblDelayStep);
			this.PanelOther.Controls.Add(this.txtDelayStep);
			this.PanelOther.Controls.Add(this.txtDelayContinue);
			this.PanelOther.Controls.Add(this.lblDelayMainAux);
			this.PanelOther.Controls.Add(this.lblDelayContinue);
			this.PanelOther.Controls.Add(this.txtDelayMainAux);
			this.PanelOther.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelOther.Location = new System.Drawing.Point(0, 0);
			this.PanelOther.Name = "PanelOther";
			this.PanelOther.Size = new System.Drawing.Size(254, 475);
			this.PanelOther.TabIndex = 1;
			// 
			// lblPlatVolt
			// 
			this.lblPlatVolt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblPlatVolt.AutoSize = true;
			this.lblPlatVolt.Location = new System.Drawing.Point(32, 187);
			this.lblPlatVolt.Name = "lblPlatVolt";
			this.lblPlatVolt.Size = new System.Drawing.Size(53, 12);
			this.lblPlatVolt.TabIndex = 88;
			this.lblPlatVolt.Text = "平台电压";
			this.lblPlatVolt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
			// 
			// lblPlatType2
			// 
			this.lblPlatType2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.lblPlatType2.AutoSize = true;
			this.lblPlatType2.Location = new System.Drawing.Point(32, 241);
			this.lblPlatType2.Name = "lblPlatType2";
		}
	}
}
