/*
 * Finishes building the edit form: places the bottom info-panel controls, hooks up form events,
 * then resumes container layouts.
 */
#pragma warning disable CA1416

using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using CommonCtrl;

namespace Steps
{
    public partial class StepEdit : FormEx, IStepDownloadStepGuidFile, ISubStep
    {
        /// <summary>
        /// Closes with EndInit and ResumeLayout calls, so it runs after the controls are
        /// configured.
        /// </summary>
        private void InitializeComponentPart6()
        {
            lblSN.Location = new Point(179, 6);
            lblSN.Name = "lblSN";
            lblSN.Size = new Size(56, 18);
            lblSN.TabIndex = 77;
            lblSN.Text = "电池批号";
            lblSN.TextAlignment = StringAlignment.Far;


            lblBatteryMass.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblBatteryMass.AutoSize = true;
            lblBatteryMass.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblBatteryMass.ForeColor = Color.Black;
            lblBatteryMass.Location = new Point(377, 6);
            lblBatteryMass.Name = "lblBatteryMass";
            lblBatteryMass.Size = new Size(56, 18);
            lblBatteryMass.TabIndex = 78;
            lblBatteryMass.Text = "活性物质";
            lblBatteryMass.TextAlignment = StringAlignment.Far;


            lblCapMult.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblCapMult.AutoSize = true;
            lblCapMult.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCapMult.ForeColor = Color.Black;
            lblCapMult.Location = new Point(588, 6);
            lblCapMult.Name = "lblCapMult";
            lblCapMult.Size = new Size(56, 18);
            lblCapMult.TabIndex = 79;
            lblCapMult.Text = "标称容量";
            lblCapMult.TextAlignment = StringAlignment.Far;


            lblCreator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblCreator.AutoSize = true;
            lblCreator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCreator.ForeColor = Color.Black;
            lblCreator.Location = new Point(3, 6);
            lblCreator.Name = "lblCreator";
            lblCreator.Size = new Size(44, 18);
            lblCreator.TabIndex = 80;
            lblCreator.Text = "创建者";
            lblCreator.TextAlignment = StringAlignment.Far;


            lblMultCapUnit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblMultCapUnit.AutoSize = true;
            lblMultCapUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMultCapUnit.ForeColor = Color.Black;
            lblMultCapUnit.Location = new Point(738, 6);
            lblMultCapUnit.Name = "lblMultCapUnit";
            lblMultCapUnit.Size = new Size(25, 16);
            lblMultCapUnit.TabIndex = 82;
            lblMultCapUnit.Text = "mAh";

            btnPrtSet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPrtSet.Cursor = Cursors.Hand;
            btnPrtSet.Location = new Point(733, 32);
            btnPrtSet.Name = "btnPrtSet";
            btnPrtSet.Size = new Size(80, 23);
            btnPrtSet.TabIndex = 83;
            btnPrtSet.Text = "保护设置";
            btnPrtSet.UseVisualStyleBackColor = true;
            btnPrtSet.Visible = false;
            btnPrtSet.Click += new EventHandler(btnPrtSet_Click);

            cbBatteryMassUnit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbBatteryMassUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBatteryMassUnit.FormattingEnabled = true;
            cbBatteryMassUnit.Location = new Point(512, 5);
            cbBatteryMassUnit.Name = "cbBatteryMassUnit";
            cbBatteryMassUnit.Size = new Size(63, 20);
            cbBatteryMassUnit.TabIndex = 84;
            cbBatteryMassUnit.SelectedIndexChanged += new EventHandler(cbBatteryMassUnit_SelectedIndexChanged);

            panelStartInfo.BackColor = Color.White;
            panelStartInfo.Controls.Add(lblCreator);
            panelStartInfo.Controls.Add(btnSelChl);
            panelStartInfo.Controls.Add(btnStart);
            panelStartInfo.Controls.Add(lblStartStepID);
            panelStartInfo.Controls.Add(numericUpDownStartStepID);
            panelStartInfo.Controls.Add(txtCreator);
            panelStartInfo.Controls.Add(cbBatteryMassUnit);
            panelStartInfo.Controls.Add(txtSN);
            panelStartInfo.Controls.Add(btnPrtSet);
            panelStartInfo.Controls.Add(txtBatteryMass);
            panelStartInfo.Controls.Add(lblMultCapUnit);
            panelStartInfo.Controls.Add(lblRemark);
            panelStartInfo.Controls.Add(txtRemark);
            panelStartInfo.Controls.Add(lblCapMult);
            panelStartInfo.Controls.Add(btnTestName);
            panelStartInfo.Controls.Add(lblBatteryMass);
            panelStartInfo.Controls.Add(checkBoxUpload);
            panelStartInfo.Controls.Add(lblSN);
            panelStartInfo.Controls.Add(txtMultCap);
            panelStartInfo.Controls.Add(checkBoxRateMode);
            panelStartInfo.Controls.Add(checkBoxBackup);
            panelStartInfo.Dock = DockStyle.Bottom;
            panelStartInfo.Location = new Point(0, 530);
            panelStartInfo.Name = "panelStartInfo";
            panelStartInfo.Size = new Size(1094, 65);
            panelStartInfo.TabIndex = 85;

            panelStepInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelStepInfo.Controls.Add(panelStartInfo);
            panelStepInfo.Controls.Add(panelBody);
            panelStepInfo.Location = new Point(1, 43);
            panelStepInfo.Name = "panelStepInfo";
            panelStepInfo.Size = new Size(1094, 595);
            panelStepInfo.TabIndex = 85;

            linkUrl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            linkUrl.AutoEllipsis = true;
            linkUrl.Location = new Point(1022, 25);
            linkUrl.Name = "linkUrl";
            linkUrl.Size = new Size(53, 12);
            linkUrl.TabIndex = 68;
            linkUrl.TabStop = true;
            linkUrl.Text = "点击进入";
            linkUrl.Visible = false;
            linkUrl.LinkClicked += new LinkLabelLinkClickedEventHandler(linkUrl_LinkClicked);

            lblLink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblLink.AutoEllipsis = true;
            lblLink.Location = new Point(935, 25);
            lblLink.Name = "lblLink";
            lblLink.Size = new Size(89, 12);
            lblLink.TabIndex = 69;
            lblLink.Text = "测试方案系统：";
            lblLink.Visible = false;



            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            ClientSize = new Size(1096, 639);
            Controls.Add(panelStepInfo);
            Controls.Add(line1);
            Margin = new Padding(4);
            MaximumSize = new Size(2880, 1530);
            Name = "StepEdit";
            Text = "启动测试";
            FormClosing += new FormClosingEventHandler(StepEdit_FormClosing);
            Load += new EventHandler(StepEdit_Load);
            MouseClick += new MouseEventHandler(StepEdit_MouseClick);
            Resize += new EventHandler(StepEdit_Resize);

            Controls.SetChildIndex(line1, 0);
            Controls.SetChildIndex(panelStepInfo, 0);
            Controls.SetChildIndex(panelTitle, 0);
            panelTitle.ResumeLayout(false);
            panelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxTitle)).EndInit();
            panelBody.ResumeLayout(false);
            barLeftDockSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(barLeft)).EndInit();
            barLeft.ResumeLayout(false);
            panelDockContainerStepManager.ResumeLayout(false);
            panelStepManager.ResumeLayout(false);
            panelStepManager.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewStep)).EndInit();
            contextMenuStripStepManager.ResumeLayout(false);
            panelDockContainerBarcodeManager.ResumeLayout(false);
            panelBarcodeManager.ResumeLayout(false);
            panelBarcodeManager.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewBarcode)).EndInit();
            contextMenuStripBarocde.ResumeLayout(false);
            panelDockContainerDBC.ResumeLayout(false);
            panelDBC.ResumeLayout(false);
            splitContainerDbc.Panel1.ResumeLayout(false);
            splitContainerDbc.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerDbc)).EndInit();
            splitContainerDbc.ResumeLayout(false);
            panelListDbc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dataGridViewListDbc)).EndInit();
            contextMenuStripDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dataGridViewCurDbc)).EndInit();
            panelDockContainerSMBUS.ResumeLayout(false);
            panelSMBUS.ResumeLayout(false);
            panelSMBUS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewSMBUS)).EndInit();
            panelDockContainerAdapter.ResumeLayout(false);
            panelAdapter.ResumeLayout(false);
            splitContainerAdapter.Panel1.ResumeLayout(false);
            splitContainerAdapter.Panel1.PerformLayout();
            splitContainerAdapter.Panel2.ResumeLayout(false);
            splitContainerAdapter.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerAdapter)).EndInit();
            splitContainerAdapter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dataGridViewAdapterRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewAdapterWrite)).EndInit();
            barRightDockSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(barRight)).EndInit();
            barRight.ResumeLayout(false);
            panelDockContainerMain.ResumeLayout(false);
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            panelDockContainerAux.ResumeLayout(false);
            panelAux.ResumeLayout(false);
            panelAux.PerformLayout();
            panelDockContainerAux2.ResumeLayout(false);
            panelAux2.ResumeLayout(false);
            panelAux2.PerformLayout();
            panelDockContainer1.ResumeLayout(false);
            panelPreset.ResumeLayout(false);
            panelPreset.PerformLayout();
            panelDockContainerTempBox.ResumeLayout(false);
            panelTempBox.ResumeLayout(false);
            panelTempBox.PerformLayout();
            panelDockContainerOther.ResumeLayout(false);
            PanelOther.ResumeLayout(false);
            PanelOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownStartStepID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bar1)).EndInit();
            contextMenuStripToolBar.ResumeLayout(false);
            contextMenuStripSet.ResumeLayout(false);
            panelStartInfo.ResumeLayout(false);
            panelStartInfo.PerformLayout();
            panelStepInfo.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
