/*
 * Configures part of the StepEdit form layout: the docked right-hand tab bar, with main and
 * auxiliary channel panels of labelled numeric limit fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Media;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Common;
using Microsoft.VisualBasic;
using Network;

namespace Steps
{
    public partial class StepEdit : CommonCtrl.FormEx, IStepDownloadStepGuidFile, ISubStep
    {

        /// <summary>
        /// Numeric boxes here accept doubles up to 7 characters; main-channel boxes also handle
        /// MouseDown, while the auxiliary ones shown do not.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Steps.StepEdit));
            this.dockContainerItemBarcodeManager.Control = this.panelDockContainerBarcodeManager;
            this.dockContainerItemBarcodeManager.Name = "dockContainerItemBarcodeManager";
            this.dockContainerItemBarcodeManager.Text = "条码管理";
            this.dockContainerItemBackup.Control = this.panelDockContainerBackup;
            this.dockContainerItemBackup.Name = "dockContainerItemBackup";
            this.dockContainerItemBackup.Text = "备份设置";
            this.dockContainerItemDBC.Control = this.panelDockContainerDBC;
            this.dockContainerItemDBC.Name = "dockContainerItemDBC";
            this.dockContainerItemDBC.Text = "DBC";
            this.dockContainerItemSMBUS.Control = this.panelDockContainerSMBUS;
            this.dockContainerItemSMBUS.Name = "dockContainerItemSMBUS";
            this.dockContainerItemSMBUS.Text = "SMBUS";
            this.dockContainerItemAdapter.Control = this.panelDockContainerAdapter;
            this.dockContainerItemAdapter.Name = "dockContainerItemAdapter";
            this.dockContainerItemAdapter.Text = "外部设备转换器";
            // 
            // barTopDockSite
            // 
            this.barTopDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barTopDockSite.Dock = System.Windows.Forms.DockStyle.Top;
            this.barTopDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barTopDockSite.Location = new System.Drawing.Point(0, 0);
            this.barTopDockSite.Name = "barTopDockSite";
            this.barTopDockSite.Size = new System.Drawing.Size(831, 0);
            this.barTopDockSite.TabIndex = 12;
            this.barTopDockSite.TabStop = false;
            // 
            // barBottomDockSite
            // 
            this.barBottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barBottomDockSite.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barBottomDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barBottomDockSite.Location = new System.Drawing.Point(0, 529);
            this.barBottomDockSite.Name = "barBottomDockSite";
            this.barBottomDockSite.Size = new System.Drawing.Size(831, 0);
            this.barBottomDockSite.TabIndex = 13;
            this.barBottomDockSite.TabStop = false;
            // 
            // barRightDockSite
            // 
            this.barRightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barRightDockSite.BackColor = System.Drawing.Color.White;
            this.barRightDockSite.Controls.Add(this.barRight);
            this.barRightDockSite.Dock = System.Windows.Forms.DockStyle.Right;
            this.barRightDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.barRight, 260, 529)}, DevComponents.DotNetBar.eOrientation.Horizontal);
            this.barRightDockSite.Location = new System.Drawing.Point(831, 0);
            this.barRightDockSite.Name = "barRightDockSite";
            this.barRightDockSite.Size = new System.Drawing.Size(263, 529);
            this.barRightDockSite.TabIndex = 15;
            this.barRightDockSite.TabStop = false;
            // 
            // barRight
            // 
            this.barRight.AccessibleDescription = "DotNetBar Bar (barRight)";
            this.barRight.AccessibleName = "DotNetBar Bar";
            this.barRight.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barRight.AutoSyncBarCaption = true;
            this.barRight.BackColor = System.Drawing.SystemColors.Control;
            this.barRight.CanCustomize = false;
            this.barRight.CanDockBottom = false;
            this.barRight.CanDockTop = false;
            this.barRight.CanMove = false;
            this.barRight.CanUndock = false;
            this.barRight.ColorScheme.BarBackground = System.Drawing.SystemColors.Control;
            this.barRight.ColorScheme.BarCaptionBackground = System.Drawing.SystemColors.Control;
            this.barRight.Controls.Add(this.panelDockContainerMain);
            this.barRight.Controls.Add(this.panelDockContainerAux);
            this.barRight.Controls.Add(this.panelDockContainerAux2);
            this.barRight.Controls.Add(this.panelDockContainer1);
            this.barRight.Controls.Add(this.panelDockContainerTempBox);
            this.barRight.Controls.Add(this.panelDockContainerOther);
            this.barRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.barRight.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.barRight.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockContainerItemMain,
            this.dockContainerItemAux,
            this.dockContainerItemAux2,
            this.dockContainerPreset,
            this.dockContainerItemTempBox,
            this.dockContainerItemOther});
            this.barRight.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.barRight.Location = new System.Drawing.Point(3, 0);
            this.barRight.Name = "barRight";
            this.barRight.SelectedDockTab = 0;
            this.barRight.Size = new System.Drawing.Size(260, 529);
            this.barRight.Stretch = true;
            this.barRight.TabIndex = 0;
            this.barRight.TabStop = false;
            this.barRight.Text = "主通道";
            this.barRight.TabIndexChanged += new System.EventHandler(this.barRight_TabIndexChanged);
            // 
            // panelDockContainerMain
            // 
            this.panelDockContainerMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelDockContainerMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.panelDockContainerMain.Controls.Add(this.panelMain);
            this.panelDockContainerMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainerMain.Location = new System.Drawing.Point(3, 26);
            this.panelDockContainerMain.Name = "panelDockContainerMain";
            this.panelDockContainerMain.Size = new System.Drawing.Size(254, 475);
            this.panelDockContainerMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainerMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainerMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainerMain.Style.GradientAngle = 90;
            this.panelDockContainerMain.TabIndex = 2;
            this.panelDockContainerMain.Text = "主通道";
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.SystemColors.Control;
            this.panelMain.Controls.Add(this.lblDelayTimeType);
            this.panelMain.Controls.Add(this.lblPrtMainCapHType);
            this.panelMain.Controls.Add(this.lblPrtMainCurrHType);
            this.panelMain.Controls.Add(this.lblPrtMainCurrLType);
            this.panelMain.Controls.Add(this.lblPrtMainType);
            this.panelMain.Controls.Add(this.lblPrtMainVoltHType);
            this.panelMain.Controls.Add(this.lblPrtMainVoltLType);
            this.panelMain.Controls.Add(this.lblRecordMainVoltType);
            this.panelMain.Controls.Add(this.lblRecordMainTimeType);
            this.panelMain.Controls.Add(this.lblRecordMainCurrType);
            this.panelMain.Controls.Add(this.lblRecordMainType);
            this.panelMain.Controls.Add(this.lblDelayTime);
            this.panelMain.Controls.Add(this.txtDelayTime);
            this.panelMain.Controls.Add(this.lblPrtMainCapH);
            this.panelMain.Controls.Add(this.txtPrtMainCapH);
            this.panelMain.Controls.Add(this.lblPrtMainCurrH);
            this.panelMain.Controls.Add(this.txtPrtMainCurrL);
            this.panelMain.Controls.Add(this.txtPrtMainCurrH);
            this.panelMain.Controls.Add(this.lblPrtMainCurrL);
            this.panelMain.Controls.Add(this.txtPrtMainVoltH);
            this.panelMain.Controls.Add(this.lblPrtMainVoltH);
            this.panelMain.Controls.Add(this.txtPrtMainVoltL);
            this.panelMain.Controls.Add(this.lblPrtMainVoltL);
            this.panelMain.Controls.Add(this.lblRecordMainCurr);
            this.panelMain.Controls.Add(this.lblRecordMainVolt);
            this.panelMain.Controls.Add(this.lblRecordMainTime);
            this.panelMain.Controls.Add(this.txtRecordMainCurr);
            this.panelMain.Controls.Add(this.txtRecordMainVolt);
            this.panelMain.Controls.Add(this.txtRecordMainTime);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(254, 475);
            this.panelMain.TabIndex = 2;
            // 
            // lblDelayTimeType
            // 
            this.lblDelayTimeType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDelayTimeType.AutoSize = true;
            this.lblDelayTimeType.Location = new System.Drawing.Point(30, 266);
            this.lblDelayTimeType.Name = "lblDelayTimeType";
            this.lblDelayTimeType.Size = new System.Drawing.Size(53, 12);
            this.lblDelayTimeType.TabIndex = 96;
            this.lblDelayTimeType.Text = "延迟时间";
            this.lblDelayTimeType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtMainCapHType
            // 
            this.lblPrtMainCapHType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtMainCapHType.AutoSize = true;
            this.lblPrtMainCapHType.Location = new System.Drawing.Point(30, 238);
            this.lblPrtMainCapHType.Name = "lblPrtMainCapHType";
            this.lblPrtMainCapHType.Size = new System.Drawing.Size(53, 12);
            this.lblPrtMainCapHType.TabIndex = 97;
            this.lblPrtMainCapHType.Text = "容量上限";
            this.lblPrtMainCapHType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtMainCurrHType
            // 
            this.lblPrtMainCurrHType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtMainCurrHType.AutoSize = true;
            this.lblPrtMainCurrHType.Location = new System.Drawing.Point(30, 211);
            this.lblPrtMainCurrHType.Name = "lblPrtMainCurrHType";
            this.lblPrtMainCurrHType.Size = new System.Drawing.Size(53, 12);
            this.lblPrtMainCurrHType.TabIndex = 94;
            this.lblPrtMainCurrHType.Text = "电流上限";
            this.lblPrtMainCurrHType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtMainCurrLType
            // 
            this.lblPrtMainCurrLType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtMainCurrLType.AutoSize = true;
            this.lblPrtMainCurrLType.Location = new System.Drawing.Point(30, 184);
            this.lblPrtMainCurrLType.Name = "lblPrtMainCurrLType";
            this.lblPrtMainCurrLType.Size = new System.Drawing.Size(53, 12);
            this.lblPrtMainCurrLType.TabIndex = 95;
            this.lblPrtMainCurrLType.Text = "电流下限";
            this.lblPrtMainCurrLType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtMainType
            // 
            this.lblPrtMainType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtMainType.AutoSize = true;
            this.lblPrtMainType.Location = new System.Drawing.Point(30, 110);
            this.lblPrtMainType.Name = "lblPrtMainType";
            this.lblPrtMainType.Size = new System.Drawing.Size(53, 12);
            this.lblPrtMainType.TabIndex = 93;
            this.lblPrtMainType.Text = "保护条件";
            this.lblPrtMainType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtMainVoltHType
            // 
            this.lblPrtMainVoltHType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtMainVoltHType.AutoSize = true;
            this.lblPrtMainVoltHType.Location = new System.Drawing.Point(30, 158);
            this.lblPrtMainVoltHType.Name = "lblPrtMainVoltHType";
            this.lblPrtMainVoltHType.Size = new System.Drawing.Size(53, 12);
            this.lblPrtMainVoltHType.TabIndex = 91;
            this.lblPrtMainVoltHType.Text = "电压上限";
            this.lblPrtMainVoltHType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtMainVoltLType
            // 
            this.lblPrtMainVoltLType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtMainVoltLType.AutoSize = true;
            this.lblPrtMainVoltLType.Location = new System.Drawing.Point(30, 132);
            this.lblPrtMainVoltLType.Name = "lblPrtMainVoltLType";
            this.lblPrtMainVoltLType.Size = new System.Drawing.Size(53, 12);
            this.lblPrtMainVoltLType.TabIndex = 92;
            this.lblPrtMainVoltLType.Text = "电压下限";
            this.lblPrtMainVoltLType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordMainVoltType
            // 
            this.lblRecordMainVoltType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordMainVoltType.AutoSize = true;
            this.lblRecordMainVoltType.Location = new System.Drawing.Point(30, 63);
            this.lblRecordMainVoltType.Name = "lblRecordMainVoltType";
            this.lblRecordMainVoltType.Size = new System.Drawing.Size(29, 12);
            this.lblRecordMainVoltType.TabIndex = 89;
            this.lblRecordMainVoltType.Text = "电压";
            this.lblRecordMainVoltType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordMainTimeType
            // 
            this.lblRecordMainTimeType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordMainTimeType.AutoSize = true;
            this.lblRecordMainTimeType.Location = new System.Drawing.Point(30, 37);
            this.lblRecordMainTimeType.Name = "lblRecordMainTimeType";
            this.lblRecordMainTimeType.Size = new System.Drawing.Size(29, 12);
            this.lblRecordMainTimeType.TabIndex = 90;
            this.lblRecordMainTimeType.Text = "时间";
            this.lblRecordMainTimeType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordMainCurrType
            // 
            this.lblRecordMainCurrType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordMainCurrType.AutoSize = true;
            this.lblRecordMainCurrType.Location = new System.Drawing.Point(30, 86);
            this.lblRecordMainCurrType.Name = "lblRecordMainCurrType";
            this.lblRecordMainCurrType.Size = new System.Drawing.Size(29, 12);
            this.lblRecordMainCurrType.TabIndex = 88;
            this.lblRecordMainCurrType.Text = "电流";
            this.lblRecordMainCurrType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordMainType
            // 
            this.lblRecordMainType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordMainType.AutoSize = true;
            this.lblRecordMainType.Location = new System.Drawing.Point(30, 11);
            this.lblRecordMainType.Name = "lblRecordMainType";
            this.lblRecordMainType.Size = new System.Drawing.Size(53, 12);
            this.lblRecordMainType.TabIndex = 81;
            this.lblRecordMainType.Text = "记录条件";
            this.lblRecordMainType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblDelayTime
            // 
            this.lblDelayTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDelayTime.AutoSize = true;
            this.lblDelayTime.Location = new System.Drawing.Point(208, 266);
            this.lblDelayTime.Name = "lblDelayTime";
            this.lblDelayTime.Size = new System.Drawing.Size(23, 12);
            this.lblDelayTime.TabIndex = 37;
            this.lblDelayTime.Text = "sec";
            this.lblDelayTime.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtDelayTime
            // 
            this.txtDelayTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDelayTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtDelayTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelayTime.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtDelayTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtDelayTime.Location = new System.Drawing.Point(125, 263);
            this.txtDelayTime.MaxLength = 7;
            this.txtDelayTime.Name = "txtDelayTime";
            this.txtDelayTime.Size = new System.Drawing.Size(75, 23);
            this.txtDelayTime.TabIndex = 41;
            this.txtDelayTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDelayTime.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDelayTime.TextEncode")));
            this.txtDelayTime.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtDelayTime.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtDelayTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtIsSimpProExists_MouseDown);
            // 
            // lblPrtMainCapH
            // 
            this.lblPrtMainCapH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtMainCapH.AutoSize = true;
            this.lblPrtMainCapH.Location = new System.Drawing.Point(208, 238);
            this.lblPrtMainCapH.Name = "lblPrtMainCapH";
            this.lblPrtMainCapH.Size = new System.Drawing.Size(17, 12);
            this.lblPrtMainCapH.TabIndex = 36;
            this.lblPrtMainCapH.Text = "Ah";
            this.lblPrtMainCapH.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtPrtMainCapH
            // 
            this.txtPrtMainCapH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrtMainCapH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPrtMainCapH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrtMainCapH.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPrtMainCapH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPrtMainCapH.Location = new System.Drawing.Point(125, 235);
            this.txtPrtMainCapH.MaxLength = 7;
            this.txtPrtMainCapH.Name = "txtPrtMainCapH";
            this.txtPrtMainCapH.Size = new System.Drawing.Size(75, 23);
            this.txtPrtMainCapH.TabIndex = 39;
            this.txtPrtMainCapH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrtMainCapH.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPrtMainCapH.TextEncode")));
            this.txtPrtMainCapH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPrtMainCapH.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtPrtMainCapH.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtIsSimpProExists_MouseDown);
            // 
            // lblPrtMainCurrH
            // 
            this.lblPrtMainCurrH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtMainCurrH.AutoSize = true;
            this.lblPrtMainCurrH.Location = new System.Drawing.Point(208, 211);
            this.lblPrtMainCurrH.Name = "lblPrtMainCurrH";
            this.lblPrtMainCurrH.Size = new System.Drawing.Size(17, 12);
            this.lblPrtMainCurrH.TabIndex = 31;
            this.lblPrtMainCurrH.Text = "mA";
            this.lblPrtMainCurrH.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtPrtMainCurrL
            // 
            this.txtPrtMainCurrL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrtMainCurrL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPrtMainCurrL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrtMainCurrL.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPrtMainCurrL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPrtMainCurrL.Location = new System.Drawing.Point(125, 180);
            this.txtPrtMainCurrL.MaxLength = 7;
            this.txtPrtMainCurrL.Name = "txtPrtMainCurrL";
            this.txtPrtMainCurrL.Size = new System.Drawing.Size(75, 23);
            this.txtPrtMainCurrL.TabIndex = 33;
            this.txtPrtMainCurrL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrtMainCurrL.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPrtMainCurrL.TextEncode")));
            this.txtPrtMainCurrL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPrtMainCurrL.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtPrtMainCurrL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtIsSimpProExists_MouseDown);
            // 
            // txtPrtMainCurrH
            // 
            this.txtPrtMainCurrH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrtMainCurrH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPrtMainCurrH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrtMainCurrH.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPrtMainCurrH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPrtMainCurrH.Location = new System.Drawing.Point(125, 208);
            this.txtPrtMainCurrH.MaxLength = 7;
            this.txtPrtMainCurrH.Name = "txtPrtMainCurrH";
            this.txtPrtMainCurrH.Size = new System.Drawing.Size(75, 23);
            this.txtPrtMainCurrH.TabIndex = 35;
            this.txtPrtMainCurrH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrtMainCurrH.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPrtMainCurrH.TextEncode")));
            this.txtPrtMainCurrH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPrtMainCurrH.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtPrtMainCurrH.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtIsSimpProExists_MouseDown);
            // 
            // lblPrtMainCurrL
            // 
            this.lblPrtMainCurrL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtMainCurrL.AutoSize = true;
            this.lblPrtMainCurrL.Location = new System.Drawing.Point(208, 184);
            this.lblPrtMainCurrL.Name = "lblPrtMainCurrL";
            this.lblPrtMainCurrL.Size = new System.Drawing.Size(17, 12);
            this.lblPrtMainCurrL.TabIndex = 30;
            this.lblPrtMainCurrL.Text = "mA";
            this.lblPrtMainCurrL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtPrtMainVoltH
            // 
            this.txtPrtMainVoltH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrtMainVoltH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPrtMainVoltH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrtMainVoltH.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPrtMainVoltH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPrtMainVoltH.Location = new System.Drawing.Point(125, 153);
            this.txtPrtMainVoltH.MaxLength = 7;
            this.txtPrtMainVoltH.Name = "txtPrtMainVoltH";
            this.txtPrtMainVoltH.Size = new System.Drawing.Size(75, 23);
            this.txtPrtMainVoltH.TabIndex = 29;
            this.txtPrtMainVoltH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrtMainVoltH.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPrtMainVoltH.TextEncode")));
            this.txtPrtMainVoltH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPrtMainVoltH.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtPrtMainVoltH.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtIsSimpProExists_MouseDown);
            // 
            // lblPrtMainVoltH
            // 
            this.lblPrtMainVoltH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtMainVoltH.AutoSize = true;
            this.lblPrtMainVoltH.Location = new System.Drawing.Point(208, 158);
            this.lblPrtMainVoltH.Name = "lblPrtMainVoltH";
            this.lblPrtMainVoltH.Size = new System.Drawing.Size(17, 12);
            this.lblPrtMainVoltH.TabIndex = 27;
            this.lblPrtMainVoltH.Text = "mV";
            this.lblPrtMainVoltH.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtPrtMainVoltL
            // 
            this.txtPrtMainVoltL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrtMainVoltL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPrtMainVoltL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrtMainVoltL.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPrtMainVoltL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPrtMainVoltL.Location = new System.Drawing.Point(125, 126);
            this.txtPrtMainVoltL.MaxLength = 7;
            this.txtPrtMainVoltL.Name = "txtPrtMainVoltL";
            this.txtPrtMainVoltL.Size = new System.Drawing.Size(75, 23);
            this.txtPrtMainVoltL.TabIndex = 26;
            this.txtPrtMainVoltL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrtMainVoltL.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPrtMainVoltL.TextEncode")));
            this.txtPrtMainVoltL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPrtMainVoltL.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtPrtMainVoltL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtIsSimpProExists_MouseDown);
            // 
            // lblPrtMainVoltL
            // 
            this.lblPrtMainVoltL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtMainVoltL.AutoSize = true;
            this.lblPrtMainVoltL.Location = new System.Drawing.Point(208, 132);
            this.lblPrtMainVoltL.Name = "lblPrtMainVoltL";
            this.lblPrtMainVoltL.Size = new System.Drawing.Size(17, 12);
            this.lblPrtMainVoltL.TabIndex = 24;
            this.lblPrtMainVoltL.Text = "mV";
            this.lblPrtMainVoltL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordMainCurr
            // 
            this.lblRecordMainCurr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordMainCurr.AutoSize = true;
            this.lblRecordMainCurr.Location = new System.Drawing.Point(208, 86);
            this.lblRecordMainCurr.Name = "lblRecordMainCurr";
            this.lblRecordMainCurr.Size = new System.Drawing.Size(17, 12);
            this.lblRecordMainCurr.TabIndex = 23;
            this.lblRecordMainCurr.Text = "mA";
            this.lblRecordMainCurr.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordMainVolt
            // 
            this.lblRecordMainVolt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordMainVolt.AutoSize = true;
            this.lblRecordMainVolt.Location = new System.Drawing.Point(208, 63);
            this.lblRecordMainVolt.Name = "lblRecordMainVolt";
            this.lblRecordMainVolt.Size = new System.Drawing.Size(17, 12);
            this.lblRecordMainVolt.TabIndex = 22;
            this.lblRecordMainVolt.Text = "mV";
            this.lblRecordMainVolt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordMainTime
            // 
            this.lblRecordMainTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordMainTime.AutoSize = true;
            this.lblRecordMainTime.Location = new System.Drawing.Point(208, 37);
            this.lblRecordMainTime.Name = "lblRecordMainTime";
            this.lblRecordMainTime.Size = new System.Drawing.Size(23, 12);
            this.lblRecordMainTime.TabIndex = 15;
            this.lblRecordMainTime.Text = "sec";
            this.lblRecordMainTime.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtRecordMainCurr
            // 
            this.txtRecordMainCurr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordMainCurr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtRecordMainCurr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRecordMainCurr.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtRecordMainCurr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtRecordMainCurr.Location = new System.Drawing.Point(125, 82);
            this.txtRecordMainCurr.MaxLength = 7;
            this.txtRecordMainCurr.Name = "txtRecordMainCurr";
            this.txtRecordMainCurr.Size = new System.Drawing.Size(75, 23);
            this.txtRecordMainCurr.TabIndex = 21;
            this.txtRecordMainCurr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRecordMainCurr.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtRecordMainCurr.TextEncode")));
            this.txtRecordMainCurr.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtRecordMainCurr.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtRecordMainCurr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtIsSimpProExists_MouseDown);
            // 
            // txtRecordMainVolt
            // 
            this.txtRecordMainVolt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordMainVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtRecordMainVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRecordMainVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtRecordMainVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtRecordMainVolt.Location = new System.Drawing.Point(125, 57);
            this.txtRecordMainVolt.MaxLength = 7;
            this.txtRecordMainVolt.Name = "txtRecordMainVolt";
            this.txtRecordMainVolt.Size = new System.Drawing.Size(75, 23);
            this.txtRecordMainVolt.TabIndex = 19;
            this.txtRecordMainVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRecordMainVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtRecordMainVolt.TextEncode")));
            this.txtRecordMainVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtRecordMainVolt.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtRecordMainVolt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtIsSimpProExists_MouseDown);
            // 
            // txtRecordMainTime
            // 
            this.txtRecordMainTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordMainTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtRecordMainTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRecordMainTime.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtRecordMainTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtRecordMainTime.Location = new System.Drawing.Point(125, 32);
            this.txtRecordMainTime.MaxLength = 7;
            this.txtRecordMainTime.Name = "txtRecordMainTime";
            this.txtRecordMainTime.Size = new System.Drawing.Size(75, 23);
            this.txtRecordMainTime.TabIndex = 17;
            this.txtRecordMainTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRecordMainTime.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtRecordMainTime.TextEncode")));
            this.txtRecordMainTime.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtRecordMainTime.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtRecordMainTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtIsSimpProExists_MouseDown);
            // 
            // panelDockContainerAux
            // 
            this.panelDockContainerAux.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelDockContainerAux.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.panelDockContainerAux.Controls.Add(this.panelAux);
            this.panelDockContainerAux.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainerAux.Location = new System.Drawing.Point(3, 26);
            this.panelDockContainerAux.Name = "panelDockContainerAux";
            this.panelDockContainerAux.Size = new System.Drawing.Size(254, 475);
            this.panelDockContainerAux.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainerAux.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainerAux.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainerAux.Style.GradientAngle = 90;
            this.panelDockContainerAux.TabIndex = 1;
            this.panelDockContainerAux.Text = "辅助通道";
            // 
            // panelAux
            // 
            this.panelAux.BackColor = System.Drawing.SystemColors.Control;
            this.panelAux.Controls.Add(this.lblPrtAuxDiffVoltType);
            this.panelAux.Controls.Add(this.lblPrtAuxTempHType);
            this.panelAux.Controls.Add(this.lblPrtAuxTempLType);
            this.panelAux.Controls.Add(this.lblRecordAuxType);
            this.panelAux.Controls.Add(this.lblRecordAuxVoltType);
            this.panelAux.Controls.Add(this.lblRecordAuxTimeType);
            this.panelAux.Controls.Add(this.lblPrtAuxVoltHType);
            this.panelAux.Controls.Add(this.lblPrtAuxVoltLType);
            this.panelAux.Controls.Add(this.lblPrtAuxDiffVolt);
            this.panelAux.Controls.Add(this.lblPrtAuxType);
            this.panelAux.Controls.Add(this.txtPrtAuxDiffVolt);
            this.panelAux.Controls.Add(this.lblRecordAuxTempType);
            this.panelAux.Controls.Add(this.lblPrtAuxTempH);
            this.panelAux.Controls.Add(this.txtPrtAuxTempH);
            this.panelAux.Controls.Add(this.lblPrtAuxTempL);
            this.panelAux.Controls.Add(this.txtPrtAuxTempL);
            this.panelAux.Controls.Add(this.txtPrtAuxVoltL);
            this.panelAux.Controls.Add(this.lblPrtAuxVoltL);
            this.panelAux.Controls.Add(this.txtPrtAuxVoltH);
            this.panelAux.Controls.Add(this.lblPrtAuxVoltH);
            this.panelAux.Controls.Add(this.lblRecordAuxTemp);
            this.panelAux.Controls.Add(this.lblRecordAuxVolt);
            this.panelAux.Controls.Add(this.lblRecordAuxTime);
            this.panelAux.Controls.Add(this.txtRecordAuxTemp);
            this.panelAux.Controls.Add(this.txtRecordAuxVolt);
            this.panelAux.Controls.Add(this.txtRecordAuxTime);
            this.panelAux.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAux.Location = new System.Drawing.Point(0, 0);
            this.panelAux.Name = "panelAux";
            this.panelAux.Size = new System.Drawing.Size(254, 475);
            this.panelAux.TabIndex = 1;
            // 
            // lblPrtAuxDiffVoltType
            // 
            this.lblPrtAuxDiffVoltType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtAuxDiffVoltType.AutoSize = true;
            this.lblPrtAuxDiffVoltType.Location = new System.Drawing.Point(32, 238);
            this.lblPrtAuxDiffVoltType.Name = "lblPrtAuxDiffVoltType";
            this.lblPrtAuxDiffVoltType.Size = new System.Drawing.Size(41, 12);
            this.lblPrtAuxDiffVoltType.TabIndex = 90;
            this.lblPrtAuxDiffVoltType.Text = "电压差";
            this.lblPrtAuxDiffVoltType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtAuxTempHType
            // 
            this.lblPrtAuxTempHType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtAuxTempHType.AutoSize = true;
            this.lblPrtAuxTempHType.Location = new System.Drawing.Point(32, 211);
            this.lblPrtAuxTempHType.Name = "lblPrtAuxTempHType";
            this.lblPrtAuxTempHType.Size = new System.Drawing.Size(53, 12);
            this.lblPrtAuxTempHType.TabIndex = 88;
            this.lblPrtAuxTempHType.Text = "温度上限";
            this.lblPrtAuxTempHType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtAuxTempLType
            // 
            this.lblPrtAuxTempLType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtAuxTempLType.AutoSize = true;
            this.lblPrtAuxTempLType.Location = new System.Drawing.Point(32, 184);
            this.lblPrtAuxTempLType.Name = "lblPrtAuxTempLType";
            this.lblPrtAuxTempLType.Size = new System.Drawing.Size(53, 12);
            this.lblPrtAuxTempLType.TabIndex = 89;
            this.lblPrtAuxTempLType.Text = "温度下限";
            this.lblPrtAuxTempLType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordAuxType
            // 
            this.lblRecordAuxType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordAuxType.AutoSize = true;
            this.lblRecordAuxType.Location = new System.Drawing.Point(32, 11);
            this.lblRecordAuxType.Name = "lblRecordAuxType";
            this.lblRecordAuxType.Size = new System.Drawing.Size(53, 12);
            this.lblRecordAuxType.TabIndex = 80;
            this.lblRecordAuxType.Text = "记录条件";
            this.lblRecordAuxType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordAuxVoltType
            // 
            this.lblRecordAuxVoltType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordAuxVoltType.AutoSize = true;
            this.lblRecordAuxVoltType.Location = new System.Drawing.Point(32, 63);
            this.lblRecordAuxVoltType.Name = "lblRecordAuxVoltType";
            this.lblRecordAuxVoltType.Size = new System.Drawing.Size(29, 12);
            this.lblRecordAuxVoltType.TabIndex = 86;
            this.lblRecordAuxVoltType.Text = "电压";
            this.lblRecordAuxVoltType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordAuxTimeType
            // 
            this.lblRecordAuxTimeType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordAuxTimeType.AutoSize = true;
            this.lblRecordAuxTimeType.Location = new System.Drawing.Point(32, 37);
            this.lblRecordAuxTimeType.Name = "lblRecordAuxTimeType";
            this.lblRecordAuxTimeType.Size = new System.Drawing.Size(29, 12);
            this.lblRecordAuxTimeType.TabIndex = 87;
            this.lblRecordAuxTimeType.Text = "时间";
            this.lblRecordAuxTimeType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtAuxVoltHType
            // 
            this.lblPrtAuxVoltHType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtAuxVoltHType.AutoSize = true;
            this.lblPrtAuxVoltHType.Location = new System.Drawing.Point(32, 158);
            this.lblPrtAuxVoltHType.Name = "lblPrtAuxVoltHType";
            this.lblPrtAuxVoltHType.Size = new System.Drawing.Size(53, 12);
            this.lblPrtAuxVoltHType.TabIndex = 82;
            this.lblPrtAuxVoltHType.Text = "电压上限";
            this.lblPrtAuxVoltHType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtAuxVoltLType
            // 
            this.lblPrtAuxVoltLType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtAuxVoltLType.AutoSize = true;
            this.lblPrtAuxVoltLType.Location = new System.Drawing.Point(32, 132);
            this.lblPrtAuxVoltLType.Name = "lblPrtAuxVoltLType";
            this.lblPrtAuxVoltLType.Size = new System.Drawing.Size(53, 12);
            this.lblPrtAuxVoltLType.TabIndex = 83;
            this.lblPrtAuxVoltLType.Text = "电压下限";
            this.lblPrtAuxVoltLType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtAuxDiffVolt
            // 
            this.lblPrtAuxDiffVolt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtAuxDiffVolt.AutoSize = true;
            this.lblPrtAuxDiffVolt.Location = new System.Drawing.Point(209, 238);
            this.lblPrtAuxDiffVolt.Name = "lblPrtAuxDiffVolt";
            this.lblPrtAuxDiffVolt.Size = new System.Drawing.Size(17, 12);
            this.lblPrtAuxDiffVolt.TabIndex = 76;
            this.lblPrtAuxDiffVolt.Text = "mV";
            this.lblPrtAuxDiffVolt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtAuxType
            // 
            this.lblPrtAuxType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtAuxType.AutoSize = true;
            this.lblPrtAuxType.Location = new System.Drawing.Point(32, 110);
            this.lblPrtAuxType.Name = "lblPrtAuxType";
            this.lblPrtAuxType.Size = new System.Drawing.Size(53, 12);
            this.lblPrtAuxType.TabIndex = 81;
            this.lblPrtAuxType.Text = "保护条件";
            this.lblPrtAuxType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtPrtAuxDiffVolt
            // 
            this.txtPrtAuxDiffVolt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrtAuxDiffVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPrtAuxDiffVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrtAuxDiffVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPrtAuxDiffVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPrtAuxDiffVolt.Location = new System.Drawing.Point(126, 235);
            this.txtPrtAuxDiffVolt.MaxLength = 7;
            this.txtPrtAuxDiffVolt.Name = "txtPrtAuxDiffVolt";
            this.txtPrtAuxDiffVolt.Size = new System.Drawing.Size(75, 23);
            this.txtPrtAuxDiffVolt.TabIndex = 78;
            this.txtPrtAuxDiffVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrtAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPrtAuxDiffVolt.TextEncode")));
            this.txtPrtAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPrtAuxDiffVolt.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblRecordAuxTempType
            // 
            this.lblRecordAuxTempType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordAuxTempType.AutoSize = true;
            this.lblRecordAuxTempType.Location = new System.Drawing.Point(32, 86);
            this.lblRecordAuxTempType.Name = "lblRecordAuxTempType";
            this.lblRecordAuxTempType.Size = new System.Drawing.Size(29, 12);
            this.lblRecordAuxTempType.TabIndex = 80;
            this.lblRecordAuxTempType.Text = "温度";
            this.lblRecordAuxTempType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPrtAuxTempH
            // 
            this.lblPrtAuxTempH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtAuxTempH.AutoSize = true;
            this.lblPrtAuxTempH.Location = new System.Drawing.Point(209, 211);
            this.lblPrtAuxTempH.Name = "lblPrtAuxTempH";
            this.lblPrtAuxTempH.Size = new System.Drawing.Size(17, 12);
            this.lblPrtAuxTempH.TabIndex = 71;
            this.lblPrtAuxTempH.Text = "℃";
            this.lblPrtAuxTempH.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtPrtAuxTempH
            // 
            this.txtPrtAuxTempH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrtAuxTempH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPrtAuxTempH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrtAuxTempH.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPrtAuxTempH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPrtAuxTempH.Location = new System.Drawing.Point(126, 208);
            this.txtPrtAuxTempH.MaxLength = 7;
            this.txtPrtAuxTempH.Name = "txtPrtAuxTempH";
            this.txtPrtAuxTempH.Size = new System.Drawing.Size(75, 23);
            this.txtPrtAuxTempH.TabIndex = 75;
            this.txtPrtAuxTempH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrtAuxTempH.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPrtAuxTempH.TextEncode")));
            this.txtPrtAuxTempH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPrtAuxTempH.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblPrtAuxTempL
            // 
            this.lblPrtAuxTempL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtAuxTempL.AutoSize = true;
            this.lblPrtAuxTempL.Location = new System.Drawing.Point(209, 184);
            this.lblPrtAuxTempL.Name = "lblPrtAuxTempL";
            this.lblPrtAuxTempL.Size = new System.Drawing.Size(17, 12);
            this.lblPrtAuxTempL.TabIndex = 70;
            this.lblPrtAuxTempL.Text = "℃";
            this.lblPrtAuxTempL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtPrtAuxTempL
            // 
            this.txtPrtAuxTempL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrtAuxTempL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPrtAuxTempL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrtAuxTempL.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPrtAuxTempL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPrtAuxTempL.Location = new System.Drawing.Point(126, 180);
            this.txtPrtAuxTempL.MaxLength = 7;
            this.txtPrtAuxTempL.Name = "txtPrtAuxTempL";
            this.txtPrtAuxTempL.Size = new System.Drawing.Size(75, 23);
            this.txtPrtAuxTempL.TabIndex = 73;
            this.txtPrtAuxTempL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrtAuxTempL.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPrtAuxTempL.TextEncode")));
            this.txtPrtAuxTempL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPrtAuxTempL.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtPrtAuxVoltL
            // 
            this.txtPrtAuxVoltL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrtAuxVoltL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPrtAuxVoltL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrtAuxVoltL.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPrtAuxVoltL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPrtAuxVoltL.Location = new System.Drawing.Point(126, 126);
            this.txtPrtAuxVoltL.MaxLength = 7;
            this.txtPrtAuxVoltL.Name = "txtPrtAuxVoltL";
            this.txtPrtAuxVoltL.Size = new System.Drawing.Size(75, 23);
            this.txtPrtAuxVoltL.TabIndex = 67;
            this.txtPrtAuxVoltL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrtAuxVoltL.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPrtAuxVoltL.TextEncode")));
            this.txtPrtAuxVoltL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPrtAuxVoltL.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblPrtAuxVoltL
            // 
            this.lblPrtAuxVoltL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtAuxVoltL.AutoSize = true;
            this.lblPrtAuxVoltL.Location = new System.Drawing.Point(209, 132);
            this.lblPrtAuxVoltL.Name = "lblPrtAuxVoltL";
            this.lblPrtAuxVoltL.Size = new System.Drawing.Size(17, 12);
            this.lblPrtAuxVoltL.TabIndex = 64;
            this.lblPrtAuxVoltL.Text = "mV";
            this.lblPrtAuxVoltL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtPrtAuxVoltH
            // 
            this.txtPrtAuxVoltH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrtAuxVoltH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPrtAuxVoltH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrtAuxVoltH.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPrtAuxVoltH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPrtAuxVoltH.Location = new System.Drawing.Point(126, 153);
            this.txtPrtAuxVoltH.MaxLength = 7;
            this.txtPrtAuxVoltH.Name = "txtPrtAuxVoltH";
            this.txtPrtAuxVoltH.Size = new System.Drawing.Size(75, 23);
            this.txtPrtAuxVoltH.TabIndex = 69;
            this.txtPrtAuxVoltH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrtAuxVoltH.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPrtAuxVoltH.TextEncode")));
            this.txtPrtAuxVoltH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPrtAuxVoltH.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblPrtAuxVoltH
            // 
            this.lblPrtAuxVoltH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrtAuxVoltH.AutoSize = true;
            this.lblPrtAuxVoltH.Location = new System.Drawing.Point(209, 158);
            this.lblPrtAuxVoltH.Name = "lblPrtAuxVoltH";
            this.lblPrtAuxVoltH.Size = new System.Drawing.Size(17, 12);
            this.lblPrtAuxVoltH.TabIndex = 65;
            this.lblPrtAuxVoltH.Text = "mV";
            this.lblPrtAuxVoltH.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordAuxTemp
            // 
            this.lblRecordAuxTemp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordAuxTemp.AutoSize = true;
            this.lblRecordAuxTemp.Location = new System.Drawing.Point(209, 86);
            this.lblRecordAuxTemp.Name = "lblRecordAuxTemp";
            this.lblRecordAuxTemp.Size = new System.Drawing.Size(17, 12);
            this.lblRecordAuxTemp.TabIndex = 57;
            this.lblRecordAuxTemp.Text = "mA";
            this.lblRecordAuxTemp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordAuxVolt
            // 
            this.lblRecordAuxVolt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordAuxVolt.AutoSize = true;
            this.lblRecordAuxVolt.Location = new System.Drawing.Point(209, 63);
            this.lblRecordAuxVolt.Name = "lblRecordAuxVolt";
            this.lblRecordAuxVolt.Size = new System.Drawing.Size(17, 12);
            this.lblRecordAuxVolt.TabIndex = 56;
            this.lblRecordAuxVolt.Text = "mV";
            this.lblRecordAuxVolt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblRecordAuxTime
            // 
            this.lblRecordAuxTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordAuxTime.AutoSize = true;
            this.lblRecordAuxTime.Location = new System.Drawing.Point(209, 37);
            this.lblRecordAuxTime.Name = "lblRecordAuxTime";
            this.lblRecordAuxTime.Size = new System.Drawing.Size(23, 12);
            this.lblRecordAuxTime.TabIndex = 55;
            this.lblRecordAuxTime.Text = "sec";
            this.lblRecordAuxTime.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtRecordAuxTemp
            // 
            this.txtRecordAuxTemp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordAuxTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtRecordAuxTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRecordAuxTemp.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtRecordAuxTemp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtRecordAuxTemp.Location = new System.Drawing.Point(126, 82);
            this.txtRecordAuxTemp.MaxLength = 7;
            this.txtRecordAuxTemp.Name = "txtRecordAuxTemp";
            this.txtRecordAuxTemp.Size = new System.Drawing.Size(75, 23);
            this.txtRecordAuxTemp.TabIndex = 63;
        }
    }
}
