/*
 * Sets the layout, styling and event handlers for the step editor's delay, voltage and platform
 * fields, dock panes, toolbar and menus.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevComponents.DotNetBar;

using Common;
using CommonCtrl;

namespace Steps
{
    public partial class StepEdit : CommonCtrl.FormEx, Common.IStepDownloadStepGuidFile, Common.ISubStep
    {
        #region 初始化
        /// <summary>
        /// Toolbar buttons and menu items share the same click handlers, and text encodings and
        /// images are read from the form's resources.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepEdit));
            this.lblPlatType2.Size = new System.Drawing.Size(35, 12);
            this.lblPlatType2.TabIndex = 93;
            this.lblPlatType2.Text = "平台2";
            this.lblPlatType2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPlatType1
            // 
            this.lblPlatType1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPlatType1.AutoSize = true;
            this.lblPlatType1.Location = new System.Drawing.Point(32, 214);
            this.lblPlatType1.Name = "lblPlatType1";
            this.lblPlatType1.Size = new System.Drawing.Size(35, 12);
            this.lblPlatType1.TabIndex = 94;
            this.lblPlatType1.Text = "平台1";
            this.lblPlatType1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPlatType3
            // 
            this.lblPlatType3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPlatType3.AutoSize = true;
            this.lblPlatType3.Location = new System.Drawing.Point(32, 270);
            this.lblPlatType3.Name = "lblPlatType3";
            this.lblPlatType3.Size = new System.Drawing.Size(35, 12);
            this.lblPlatType3.TabIndex = 92;
            this.lblPlatType3.Text = "平台3";
            this.lblPlatType3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblBfgs
            // 
            this.lblBfgs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBfgs.AutoSize = true;
            this.lblBfgs.Location = new System.Drawing.Point(32, 113);
            this.lblBfgs.Name = "lblBfgs";
            this.lblBfgs.Size = new System.Drawing.Size(89, 12);
            this.lblBfgs.TabIndex = 91;
            this.lblBfgs.Text = "化成电压变化率";
            this.lblBfgs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblDelayContinueType
            // 
            this.lblDelayContinueType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDelayContinueType.AutoSize = true;
            this.lblDelayContinueType.Location = new System.Drawing.Point(32, 63);
            this.lblDelayContinueType.Name = "lblDelayContinueType";
            this.lblDelayContinueType.Size = new System.Drawing.Size(53, 12);
            this.lblDelayContinueType.TabIndex = 89;
            this.lblDelayContinueType.Text = "接续延时";
            this.lblDelayContinueType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblDelayStepType
            // 
            this.lblDelayStepType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDelayStepType.AutoSize = true;
            this.lblDelayStepType.Location = new System.Drawing.Point(32, 37);
            this.lblDelayStepType.Name = "lblDelayStepType";
            this.lblDelayStepType.Size = new System.Drawing.Size(53, 12);
            this.lblDelayStepType.TabIndex = 90;
            this.lblDelayStepType.Text = "工步延时";
            this.lblDelayStepType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblDelayMainAuxType
            // 
            this.lblDelayMainAuxType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDelayMainAuxType.AutoSize = true;
            this.lblDelayMainAuxType.Location = new System.Drawing.Point(32, 86);
            this.lblDelayMainAuxType.Name = "lblDelayMainAuxType";
            this.lblDelayMainAuxType.Size = new System.Drawing.Size(53, 12);
            this.lblDelayMainAuxType.TabIndex = 88;
            this.lblDelayMainAuxType.Text = "主辅延时";
            this.lblDelayMainAuxType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblDelayType
            // 
            this.lblDelayType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDelayType.AutoSize = true;
            this.lblDelayType.Location = new System.Drawing.Point(32, 11);
            this.lblDelayType.Name = "lblDelayType";
            this.lblDelayType.Size = new System.Drawing.Size(53, 12);
            this.lblDelayType.TabIndex = 81;
            this.lblDelayType.Text = "延时保护";
            this.lblDelayType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPlat1
            // 
            this.lblPlat1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPlat1.AutoSize = true;
            this.lblPlat1.Location = new System.Drawing.Point(209, 214);
            this.lblPlat1.Name = "lblPlat1";
            this.lblPlat1.Size = new System.Drawing.Size(17, 12);
            this.lblPlat1.TabIndex = 41;
            this.lblPlat1.Text = "mV";
            this.lblPlat1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtPlat1
            // 
            this.txtPlat1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlat1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPlat1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPlat1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPlat1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPlat1.Location = new System.Drawing.Point(126, 211);
            this.txtPlat1.MaxLength = 7;
            this.txtPlat1.Name = "txtPlat1";
            this.txtPlat1.Size = new System.Drawing.Size(75, 23);
            this.txtPlat1.TabIndex = 43;
            this.txtPlat1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPlat1.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPlat1.TextEncode")));
            this.txtPlat1.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPlat1.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtPlat2
            // 
            this.txtPlat2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlat2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPlat2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPlat2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPlat2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPlat2.Location = new System.Drawing.Point(126, 238);
            this.txtPlat2.MaxLength = 7;
            this.txtPlat2.Name = "txtPlat2";
            this.txtPlat2.Size = new System.Drawing.Size(75, 23);
            this.txtPlat2.TabIndex = 45;
            this.txtPlat2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPlat2.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPlat2.TextEncode")));
            this.txtPlat2.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPlat2.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblPlat3
            // 
            this.lblPlat3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPlat3.AutoSize = true;
            this.lblPlat3.Location = new System.Drawing.Point(209, 270);
            this.lblPlat3.Name = "lblPlat3";
            this.lblPlat3.Size = new System.Drawing.Size(17, 12);
            this.lblPlat3.TabIndex = 40;
            this.lblPlat3.Text = "mV";
            this.lblPlat3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblPlat2
            // 
            this.lblPlat2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPlat2.AutoSize = true;
            this.lblPlat2.Location = new System.Drawing.Point(209, 241);
            this.lblPlat2.Name = "lblPlat2";
            this.lblPlat2.Size = new System.Drawing.Size(17, 12);
            this.lblPlat2.TabIndex = 39;
            this.lblPlat2.Text = "mV";
            this.lblPlat2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtPlat3
            // 
            this.txtPlat3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlat3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPlat3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPlat3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPlat3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPlat3.Location = new System.Drawing.Point(126, 267);
            this.txtPlat3.MaxLength = 7;
            this.txtPlat3.Name = "txtPlat3";
            this.txtPlat3.Size = new System.Drawing.Size(75, 23);
            this.txtPlat3.TabIndex = 47;
            this.txtPlat3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPlat3.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPlat3.TextEncode")));
            this.txtPlat3.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtPlat3.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblBfgsVoltUnit
            // 
            this.lblBfgsVoltUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBfgsVoltUnit.AutoSize = true;
            this.lblBfgsVoltUnit.Location = new System.Drawing.Point(209, 161);
            this.lblBfgsVoltUnit.Name = "lblBfgsVoltUnit";
            this.lblBfgsVoltUnit.Size = new System.Drawing.Size(23, 12);
            this.lblBfgsVoltUnit.TabIndex = 33;
            this.lblBfgsVoltUnit.Text = "sec";
            this.lblBfgsVoltUnit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtBfgsVolt
            // 
            this.txtBfgsVolt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBfgsVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtBfgsVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBfgsVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtBfgsVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtBfgsVolt.Location = new System.Drawing.Point(126, 156);
            this.txtBfgsVolt.MaxLength = 7;
            this.txtBfgsVolt.Name = "txtBfgsVolt";
            this.txtBfgsVolt.Size = new System.Drawing.Size(75, 23);
            this.txtBfgsVolt.TabIndex = 31;
            this.txtBfgsVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBfgsVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtBfgsVolt.TextEncode")));
            this.txtBfgsVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtBfgsVolt.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblBfgsTime
            // 
            this.lblBfgsTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBfgsTime.AutoSize = true;
            this.lblBfgsTime.Location = new System.Drawing.Point(32, 135);
            this.lblBfgsTime.Name = "lblBfgsTime";
            this.lblBfgsTime.Size = new System.Drawing.Size(53, 12);
            this.lblBfgsTime.TabIndex = 27;
            this.lblBfgsTime.Text = "检测时间";
            this.lblBfgsTime.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblBfgsTimeUnit
            // 
            this.lblBfgsTimeUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBfgsTimeUnit.AutoSize = true;
            this.lblBfgsTimeUnit.Location = new System.Drawing.Point(209, 135);
            this.lblBfgsTimeUnit.Name = "lblBfgsTimeUnit";
            this.lblBfgsTimeUnit.Size = new System.Drawing.Size(23, 12);
            this.lblBfgsTimeUnit.TabIndex = 32;
            this.lblBfgsTimeUnit.Text = "sec";
            this.lblBfgsTimeUnit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblBfgsVolt
            // 
            this.lblBfgsVolt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBfgsVolt.AutoSize = true;
            this.lblBfgsVolt.Location = new System.Drawing.Point(32, 161);
            this.lblBfgsVolt.Name = "lblBfgsVolt";
            this.lblBfgsVolt.Size = new System.Drawing.Size(41, 12);
            this.lblBfgsVolt.TabIndex = 29;
            this.lblBfgsVolt.Text = "电压值";
            this.lblBfgsVolt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtBfgsTime
            // 
            this.txtBfgsTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBfgsTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtBfgsTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBfgsTime.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtBfgsTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtBfgsTime.Location = new System.Drawing.Point(126, 129);
            this.txtBfgsTime.MaxLength = 7;
            this.txtBfgsTime.Name = "txtBfgsTime";
            this.txtBfgsTime.Size = new System.Drawing.Size(75, 23);
            this.txtBfgsTime.TabIndex = 30;
            this.txtBfgsTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBfgsTime.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtBfgsTime.TextEncode")));
            this.txtBfgsTime.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtBfgsTime.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblDelayStep
            // 
            this.lblDelayStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDelayStep.AutoSize = true;
            this.lblDelayStep.Location = new System.Drawing.Point(209, 37);
            this.lblDelayStep.Name = "lblDelayStep";
            this.lblDelayStep.Size = new System.Drawing.Size(23, 12);
            this.lblDelayStep.TabIndex = 23;
            this.lblDelayStep.Text = "sec";
            this.lblDelayStep.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtDelayStep
            // 
            this.txtDelayStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDelayStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtDelayStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelayStep.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtDelayStep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtDelayStep.Location = new System.Drawing.Point(126, 32);
            this.txtDelayStep.MaxLength = 7;
            this.txtDelayStep.Name = "txtDelayStep";
            this.txtDelayStep.Size = new System.Drawing.Size(75, 23);
            this.txtDelayStep.TabIndex = 21;
            this.txtDelayStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDelayStep.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDelayStep.TextEncode")));
            this.txtDelayStep.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtDelayStep.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtDelayContinue
            // 
            this.txtDelayContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDelayContinue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtDelayContinue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelayContinue.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtDelayContinue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtDelayContinue.Location = new System.Drawing.Point(126, 57);
            this.txtDelayContinue.MaxLength = 7;
            this.txtDelayContinue.Name = "txtDelayContinue";
            this.txtDelayContinue.Size = new System.Drawing.Size(75, 23);
            this.txtDelayContinue.TabIndex = 24;
            this.txtDelayContinue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDelayContinue.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDelayContinue.TextEncode")));
            this.txtDelayContinue.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtDelayContinue.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblDelayMainAux
            // 
            this.lblDelayMainAux.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDelayMainAux.AutoSize = true;
            this.lblDelayMainAux.Location = new System.Drawing.Point(209, 86);
            this.lblDelayMainAux.Name = "lblDelayMainAux";
            this.lblDelayMainAux.Size = new System.Drawing.Size(23, 12);
            this.lblDelayMainAux.TabIndex = 20;
            this.lblDelayMainAux.Text = "sec";
            this.lblDelayMainAux.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // lblDelayContinue
            // 
            this.lblDelayContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDelayContinue.AutoSize = true;
            this.lblDelayContinue.Location = new System.Drawing.Point(209, 63);
            this.lblDelayContinue.Name = "lblDelayContinue";
            this.lblDelayContinue.Size = new System.Drawing.Size(23, 12);
            this.lblDelayContinue.TabIndex = 18;
            this.lblDelayContinue.Text = "sec";
            this.lblDelayContinue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtDelayMainAux
            // 
            this.txtDelayMainAux.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDelayMainAux.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtDelayMainAux.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelayMainAux.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtDelayMainAux.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtDelayMainAux.Location = new System.Drawing.Point(126, 82);
            this.txtDelayMainAux.MaxLength = 7;
            this.txtDelayMainAux.Name = "txtDelayMainAux";
            this.txtDelayMainAux.Size = new System.Drawing.Size(75, 23);
            this.txtDelayMainAux.TabIndex = 26;
            this.txtDelayMainAux.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDelayMainAux.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDelayMainAux.TextEncode")));
            this.txtDelayMainAux.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtDelayMainAux.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // dockContainerItemMain
            // 
            this.dockContainerItemMain.Control = this.panelDockContainerMain;
            this.dockContainerItemMain.DefaultFloatingSize = new System.Drawing.Size(193, 290);
            this.dockContainerItemMain.GlobalItem = true;
            this.dockContainerItemMain.GlobalName = "TaskPane1";
            this.dockContainerItemMain.Name = "dockContainerItemMain";
            this.dockContainerItemMain.Text = "主通道";
            // 
            // dockContainerItemAux
            // 
            this.dockContainerItemAux.Control = this.panelDockContainerAux;
            this.dockContainerItemAux.DefaultFloatingSize = new System.Drawing.Size(193, 290);
            this.dockContainerItemAux.GlobalItem = true;
            this.dockContainerItemAux.GlobalName = "TaskPane2";
            this.dockContainerItemAux.Name = "dockContainerItemAux";
            this.dockContainerItemAux.Text = "辅助通道1";
            // 
            // dockContainerItemAux2
            // 
            this.dockContainerItemAux2.Control = this.panelDockContainerAux2;
            this.dockContainerItemAux2.Name = "dockContainerItemAux2";
            this.dockContainerItemAux2.Text = "辅助通道2";
            // 
            // dockContainerPreset
            // 
            this.dockContainerPreset.Control = this.panelDockContainer1;
            this.dockContainerPreset.Name = "dockContainerPreset";
            this.dockContainerPreset.Text = "预设压力温度";
            // 
            // dockContainerItemTempBox
            // 
            this.dockContainerItemTempBox.Control = this.panelDockContainerTempBox;
            this.dockContainerItemTempBox.Name = "dockContainerItemTempBox";
            this.dockContainerItemTempBox.Text = "温箱";
            // 
            // dockContainerItemOther
            // 
            this.dockContainerItemOther.Control = this.panelDockContainerOther;
            this.dockContainerItemOther.Name = "dockContainerItemOther";
            this.dockContainerItemOther.Text = "其他";
            // 
            // dockSiteRigth
            // 
            this.dockSiteRigth.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSiteRigth.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSiteRigth.Location = new System.Drawing.Point(1094, 0);
            this.dockSiteRigth.Name = "dockSiteRigth";
            this.dockSiteRigth.Size = new System.Drawing.Size(0, 529);
            this.dockSiteRigth.TabIndex = 17;
            this.dockSiteRigth.TabStop = false;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSiteLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSiteLeft.Location = new System.Drawing.Point(0, 0);
            this.dockSiteLeft.Name = "dockSiteLeft";
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 529);
            this.dockSiteLeft.TabIndex = 16;
            this.dockSiteLeft.TabStop = false;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSiteTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSiteTop.Location = new System.Drawing.Point(0, 0);
            this.dockSiteTop.Name = "dockSiteTop";
            this.dockSiteTop.Size = new System.Drawing.Size(1094, 0);
            this.dockSiteTop.TabIndex = 18;
            this.dockSiteTop.TabStop = false;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSiteBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 529);
            this.dockSiteBottom.Name = "dockSiteBottom";
            this.dockSiteBottom.Size = new System.Drawing.Size(1094, 0);
            this.dockSiteBottom.TabIndex = 19;
            this.dockSiteBottom.TabStop = false;
            // 
            // dockContainerItem2
            // 
            this.dockContainerItem2.DefaultFloatingSize = new System.Drawing.Size(193, 290);
            this.dockContainerItem2.GlobalItem = true;
            this.dockContainerItem2.GlobalName = "TaskPane2";
            this.dockContainerItem2.Name = "dockContainerItem2";
            this.dockContainerItem2.Text = "Research";
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AllowUserBarCustomize = false;
            this.dotNetBarManager1.BottomDockSite = this.barBottomDockSite;
            this.dotNetBarManager1.LeftDockSite = this.barLeftDockSite;
            this.dotNetBarManager1.MdiSystemItemVisible = false;
            this.dotNetBarManager1.ParentForm = null;
            this.dotNetBarManager1.RightDockSite = this.barRightDockSite;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSiteBottom;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSiteLeft;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSiteRigth;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSiteTop;
            this.dotNetBarManager1.TopDockSite = this.barTopDockSite;
            // 
            // numericUpDownStartStepID
            // 
            this.numericUpDownStartStepID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownStartStepID.Location = new System.Drawing.Point(1028, 1);
            this.numericUpDownStartStepID.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownStartStepID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStartStepID.Name = "numericUpDownStartStepID";
            this.numericUpDownStartStepID.Size = new System.Drawing.Size(56, 21);
            this.numericUpDownStartStepID.TabIndex = 57;
            this.numericUpDownStartStepID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStartStepID.ValueChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblStartStepID
            // 
            this.lblStartStepID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStartStepID.AutoSize = true;
            this.lblStartStepID.Location = new System.Drawing.Point(943, 6);
            this.lblStartStepID.Name = "lblStartStepID";
            this.lblStartStepID.Size = new System.Drawing.Size(53, 12);
            this.lblStartStepID.TabIndex = 56;
            this.lblStartStepID.Text = "起始工步";
            this.lblStartStepID.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtCreator
            // 
            this.txtCreator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCreator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCreator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCreator.ChDoubleLen = true;
            this.txtCreator.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCreator.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCreator.Location = new System.Drawing.Point(54, 4);
            this.txtCreator.MaxLength = 40;
            this.txtCreator.Name = "txtCreator";
            this.txtCreator.RegexValue = "^\\/:*?\\\"<>|";
            this.txtCreator.Size = new System.Drawing.Size(119, 23);
            this.txtCreator.TabIndex = 59;
            this.txtCreator.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCreator.TextEncode")));
            this.txtCreator.TextInputType = CommonCtrl.LimitTextBox.InputType.FileNameEx;
            this.txtCreator.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtSN
            // 
            this.txtSN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtSN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSN.ChDoubleLen = true;
            this.txtSN.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtSN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtSN.Location = new System.Drawing.Point(254, 3);
            this.txtSN.MaxLength = 40;
            this.txtSN.Name = "txtSN";
            this.txtSN.RegexValue = "^\\/:*?\\\"<>|";
            this.txtSN.Size = new System.Drawing.Size(119, 23);
            this.txtSN.TabIndex = 61;
            this.txtSN.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtSN.TextEncode")));
            this.txtSN.TextInputType = CommonCtrl.LimitTextBox.InputType.FileNameEx;
            this.txtSN.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtBatteryMass
            // 
            this.txtBatteryMass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtBatteryMass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtBatteryMass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBatteryMass.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtBatteryMass.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtBatteryMass.Location = new System.Drawing.Point(450, 3);
            this.txtBatteryMass.MaxLength = 20;
            this.txtBatteryMass.Name = "txtBatteryMass";
            this.txtBatteryMass.Size = new System.Drawing.Size(56, 23);
            this.txtBatteryMass.TabIndex = 64;
            this.txtBatteryMass.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtBatteryMass.TextEncode")));
            this.txtBatteryMass.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtBatteryMass.TextChanged += new System.EventHandler(this.txtBatteryMass_TextChanged);
            // 
            // lblRemark
            // 
            this.lblRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRemark.AutoSize = true;
            this.lblRemark.Location = new System.Drawing.Point(7, 37);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(29, 12);
            this.lblRemark.TabIndex = 60;
            this.lblRemark.Text = "备注";
            this.lblRemark.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // txtRemark
            // 
            this.txtRemark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRemark.ChDoubleLen = true;
            this.txtRemark.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtRemark.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtRemark.Location = new System.Drawing.Point(58, 33);
            this.txtRemark.MaxLength = 100;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.RegexValue = "^\\/:*?\\\"<>|\'";
            this.txtRemark.Size = new System.Drawing.Size(610, 23);
            this.txtRemark.TabIndex = 65;
            this.txtRemark.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtRemark.TextEncode")));
            this.txtRemark.TextInputType = CommonCtrl.LimitTextBox.InputType.FileNameEx;
            this.txtRemark.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtRemark.DoubleClick += new System.EventHandler(this.txtRemark_DoubleClick);
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BackColor = System.Drawing.Color.Transparent;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.Toolbar;
            this.bar1.CanCustomize = false;
            this.bar1.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.bar1.ContextMenuStrip = this.contextMenuStripToolBar;
            this.bar1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNew,
            this.btnOpenStep,
            this.btnSaveStep,
            this.btnSaveAs,
            this.btnSet});
            this.bar1.Location = new System.Drawing.Point(1, 18);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(128, 24);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 67;
            this.bar1.TabStop = false;
            // 
            // contextMenuStripToolBar
            // 
            this.contextMenuStripToolBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStripToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemToolbarCustom});
            this.contextMenuStripToolBar.Name = "contextMenuStripToolBar";
            this.contextMenuStripToolBar.Size = new System.Drawing.Size(113, 26);
            // 
            // MenuItemToolbarCustom
            // 
            this.MenuItemToolbarCustom.Name = "MenuItemToolbarCustom";
            this.MenuItemToolbarCustom.Size = new System.Drawing.Size(112, 22);
            this.MenuItemToolbarCustom.Text = "自定义";
            this.MenuItemToolbarCustom.Click += new System.EventHandler(this.MenuItemToolbarCustom_Click);
            // 
            // btnNew
            // 
            this.btnNew.CanCustomize = false;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.Name = "btnNew";
            this.btnNew.Text = "新建工步";
            this.btnNew.Tooltip = "新建工步";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnOpenStep
            // 
            this.btnOpenStep.CanCustomize = false;
            this.btnOpenStep.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenStep.Image")));
            this.btnOpenStep.Name = "btnOpenStep";
            this.btnOpenStep.Text = "打开工步";
            this.btnOpenStep.Tooltip = "打开工步";
            this.btnOpenStep.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSaveStep
            // 
            this.btnSaveStep.CanCustomize = false;
            this.btnSaveStep.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveStep.Image")));
            this.btnSaveStep.Name = "btnSaveStep";
            this.btnSaveStep.Text = "保存工步";
            this.btnSaveStep.Tooltip = "保存工步";
            this.btnSaveStep.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.CanCustomize = false;
            this.btnSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAs.Image")));
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Text = "另存为";
            this.btnSaveAs.Tooltip = "另存为";
            this.btnSaveAs.Click += new System.EventHandler(this.MenuItemSaveAs_Click);
            // 
            // btnSet
            // 
            this.btnSet.CanCustomize = false;
            this.btnSet.Image = ((System.Drawing.Image)(resources.GetObject("btnSet.Image")));
            this.btnSet.Name = "btnSet";
            this.btnSet.Text = "设置";
            this.btnSet.Tooltip = "设置";
            this.btnSet.Visible = false;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // buttonItem1
            // 
            this.buttonItem1.CanCustomize = false;
            this.buttonItem1.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem1.Image")));
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "打开工步";
            this.buttonItem1.Tooltip = "打开工步";
            // 
            // contextMenuStripSet
            // 
            this.contextMenuStripSet.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStripSet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemNew,
            this.MenuItemOpen,
            this.MenuItemSave,
            this.MenuItemSaveAs,
            this.toolStripSeparator1,
            this.MenuItemLanguage,
            this.MenuItemSet,
            this.MenuItemViewHelp});
            this.contextMenuStripSet.Name = "contextMenuStripSet";
            this.contextMenuStripSet.Size = new System.Drawing.Size(189, 242);
            this.contextMenuStripSet.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStripSet_Closed);
            this.contextMenuStripSet.Opened += new System.EventHandler(this.contextMenuStripSet_Opened);
            // 
            // MenuItemNew
            // 
            this.MenuItemNew.Image = ((System.Drawing.Image)(resources.GetObject("MenuItemNew.Image")));
            this.MenuItemNew.Name = "MenuItemNew";
            this.MenuItemNew.Size = new System.Drawing.Size(188, 30);
            this.MenuItemNew.Text = "新建";
            this.MenuItemNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // MenuItemOpen
            // 
            this.MenuItemOpen.Image = ((System.Drawing.Image)(resources.GetObject("MenuItemOpen.Image")));
            this.MenuItemOpen.Name = "MenuItemOpen";
            this.MenuItemOpen.Size = new System.Drawing.Size(188, 30);
            this.MenuItemOpen.Text = "打开";
            this.MenuItemOpen.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // MenuItemSave
            // 
            this.MenuItemSave.Image = ((System.Drawing.Image)(resources.GetObject("MenuItemSave.Image")));
            this.MenuItemSave.Name = "MenuItemSave";
            this.MenuItemSave.Size = new System.Drawing.Size(188, 30);
            this.MenuItemSave.Text = "保存";
            this.MenuItemSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // MenuItemSaveAs
            // 
            this.MenuItemSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("MenuItemSaveAs.Image")));
            this.MenuItemSaveAs.Name = "MenuItemSaveAs";
            this.MenuItemSaveAs.Size = new System.Drawing.Size(188, 30);
            this.MenuItemSaveAs.Text = "另存为";
            this.MenuItemSaveAs.Click += new System.EventHandler(this.MenuItemSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(185, 6);
            // 
            // MenuItemLanguage
            // 
            this.MenuItemLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemChineseSimplified,
            this.MenuItemChineseTraditional,
            this.MenuItemEnglish,
            this.MenuItemKorean,
            this.btnJapanese});
            this.MenuItemLanguage.Name = "MenuItemLanguage";
            this.MenuItemLanguage.Size = new System.Drawing.Size(188, 30);
            this.MenuItemLanguage.Text = "语言";
            // 
            // MenuItemChineseSimplified
            // 
            this.MenuItemChineseSimplified.Name = "MenuItemChineseSimplified";
            this.MenuItemChineseSimplified.Size = new System.Drawing.Size(132, 22);
            this.MenuItemChineseSimplified.Text = "中文(简体)";
            this.MenuItemChineseSimplified.Click += new System.EventHandler(this.MenuItemChineseSimplified_Click);
            // 
            // MenuItemChineseTraditional
            // 
            this.MenuItemChineseTraditional.Name = "MenuItemChineseTraditional";
            this.MenuItemChineseTraditional.Size = new System.Drawing.Size(132, 22);
            this.MenuItemChineseTraditional.Text = "中文(繁體)";
            this.MenuItemChineseTraditional.Click += new System.EventHandler(this.MenuItemChineseTraditional_Click);
            // 
            // MenuItemEnglish
            // 
            this.MenuItemEnglish.Name = "MenuItemEnglish";
            this.MenuItemEnglish.Size = new System.Drawing.Size(132, 22);
            this.MenuItemEnglish.Text = "English";
            this.MenuItemEnglish.Click += new System.EventHandler(this.MenuItemEnglish_Click);
            // 
            // MenuItemKorean
            // 
            this.MenuItemKorean.Name = "MenuItemKorean";
            this.MenuItemKorean.Size = new System.Drawing.Size(132, 22);
            this.MenuItemKorean.Text = "한국어";
            this.MenuItemKorean.Click += new System.EventHandler(this.MenuItemKorean_Click);
            // 
            // btnJapanese
            // 
            this.btnJapanese.Name = "btnJapanese";
            this.btnJapanese.Size = new System.Drawing.Size(132, 22);
            this.btnJapanese.Text = "日語";
            this.btnJapanese.Click += new System.EventHandler(this.btnJapanese_Click);
            // 
            // MenuItemSet
            // 
            this.MenuItemSet.Image = ((System.Drawing.Image)(resources.GetObject("MenuItemSet.Image")));
            this.MenuItemSet.Name = "MenuItemSet";
            this.MenuItemSet.Size = new System.Drawing.Size(188, 30);
            this.MenuItemSet.Text = "设置";
            this.MenuItemSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // MenuItemViewHelp
            // 
            this.MenuItemViewHelp.Name = "MenuItemViewHelp";
            this.MenuItemViewHelp.Size = new System.Drawing.Size(188, 30);
            this.MenuItemViewHelp.Text = "查看帮助";
            this.MenuItemViewHelp.Click += new System.EventHandler(this.MenuItemViewHelp_Click);
            // 
            // line1
            // 
            this.line1.Dock = System.Windows.Forms.DockStyle.Top;
            this.line1.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.line1.Location = new System.Drawing.Point(0, 0);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(1096, 1);
            this.line1.TabIndex = 68;
            this.line1.Text = "line1";
            // 
            // btnTestName
            // 
            this.btnTestName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTestName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTestName.Location = new System.Drawing.Point(825, 33);
            this.btnTestName.Name = "btnTestName";
            this.btnTestName.Size = new System.Drawing.Size(80, 23);
            this.btnTestName.TabIndex = 69;
            this.btnTestName.Text = "测试名";
            this.btnTestName.UseVisualStyleBackColor = true;
            this.btnTestName.Visible = false;
            this.btnTestName.Click += new System.EventHandler(this.btnTestName_Click);
            // 
            // checkBoxUpload
            // 
            this.checkBoxUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxUpload.AutoSize = true;
            this.checkBoxUpload.Location = new System.Drawing.Point(598, 53);
            this.checkBoxUpload.Name = "checkBoxUpload";
            this.checkBoxUpload.Size = new System.Drawing.Size(96, 16);
            this.checkBoxUpload.TabIndex = 70;
            this.checkBoxUpload.Text = "是否上传数据";
            this.checkBoxUpload.UseVisualStyleBackColor = true;
            this.checkBoxUpload.Visible = false;
            // 
            // txtMultCap
            // 
            this.txtMultCap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtMultCap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtMultCap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultCap.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtMultCap.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtMultCap.Location = new System.Drawing.Point(676, 4);
            this.txtMultCap.MaxLength = 7;
            this.txtMultCap.Name = "txtMultCap";
            this.txtMultCap.Size = new System.Drawing.Size(56, 23);
            this.txtMultCap.TabIndex = 73;
            this.txtMultCap.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtMultCap.TextEncode")));
            this.txtMultCap.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.txtMultCap.TextChanged += new System.EventHandler(this.txtMultCap_TextChanged);
            // 
            // checkBoxBackup
            // 
            this.checkBoxBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxBackup.AutoSize = true;
            this.checkBoxBackup.Location = new System.Drawing.Point(857, 6);
            this.checkBoxBackup.Name = "checkBoxBackup";
            this.checkBoxBackup.Size = new System.Drawing.Size(72, 16);
            this.checkBoxBackup.TabIndex = 74;
            this.checkBoxBackup.Text = "自动备份";
            this.checkBoxBackup.UseVisualStyleBackColor = true;
            this.checkBoxBackup.CheckedChanged += new System.EventHandler(this.checkBoxBackup_CheckedChanged);
            // 
            // checkBoxRateMode
            // 
            this.checkBoxRateMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxRateMode.AutoSize = true;
            this.checkBoxRateMode.Checked = true;
            this.checkBoxRateMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRateMode.Location = new System.Drawing.Point(766, 7);
            this.checkBoxRateMode.Name = "checkBoxRateMode";
            this.checkBoxRateMode.Size = new System.Drawing.Size(72, 16);
            this.checkBoxRateMode.TabIndex = 75;
            this.checkBoxRateMode.Text = "倍率模式";
            this.checkBoxRateMode.UseVisualStyleBackColor = true;
            this.checkBoxRateMode.CheckedChanged += new System.EventHandler(this.checkBoxRateMode_CheckedChanged);
            // 
            // lblSN
            // 
            this.lblSN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSN.AutoSize = true;
            this.lblSN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSN.ForeColor = System.Drawing.Color.Black;
        }
        #endregion
    }
}
