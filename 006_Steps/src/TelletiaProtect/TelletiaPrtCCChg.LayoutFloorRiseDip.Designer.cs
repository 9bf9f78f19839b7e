using System.ComponentModel;
using System.Windows.Forms;
using System;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using static CommonCtrl.LimitTextBox;

namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtCCChg
    {
        private void InitializeComponentPart2()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelletiaPrtCCChg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbldelayMainAux.Text = "主辅延时";
            this.checkBoxFirstStepEnable.AutoSize = true;
            this.checkBoxFirstStepEnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxFirstStepEnable.Location = new System.Drawing.Point(18, 9);
            this.checkBoxFirstStepEnable.Name = "checkBoxFirstStepEnable";
            this.checkBoxFirstStepEnable.Size = new System.Drawing.Size(138, 18);
            this.checkBoxFirstStepEnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxFirstStepEnable.TabIndex = 18;
            this.checkBoxFirstStepEnable.Text = "首工步时该参数有效";
            // 
            // lbldelayStepL
            // 
            this.lbldelayStepL.AutoSize = true;
            this.lbldelayStepL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbldelayStepL.Location = new System.Drawing.Point(245, 33);
            this.lbldelayStepL.Name = "lbldelayStepL";
            this.lbldelayStepL.Size = new System.Drawing.Size(19, 16);
            this.lbldelayStepL.TabIndex = 17;
            this.lbldelayStepL.Text = "ms";
            // 
            // txtdelayStep
            // 
            this.txtdelayStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtdelayStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdelayStep.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtdelayStep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtdelayStep.Location = new System.Drawing.Point(167, 30);
            this.txtdelayStep.MaxLength = 7;
            this.txtdelayStep.Name = "txtdelayStep";
            this.txtdelayStep.Size = new System.Drawing.Size(70, 23);
            this.txtdelayStep.TabIndex = 1;
            this.txtdelayStep.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtdelayStep.TextEncode")));
            this.txtdelayStep.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // lbldelayStep
            // 
            this.lbldelayStep.AutoSize = true;
            this.lbldelayStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbldelayStep.Location = new System.Drawing.Point(18, 33);
            this.lbldelayStep.Name = "lbldelayStep";
            this.lbldelayStep.Size = new System.Drawing.Size(56, 18);
            this.lbldelayStep.TabIndex = 25;
            this.lbldelayStep.Text = "工步延时";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblCCChgVoltPrtFloor);
            this.panel2.Controls.Add(this.groupCCChgVoltPrtFloor);
            this.panel2.Controls.Add(this.lblCurrSave);
            this.panel2.Controls.Add(this.groupPanelCurrSafe);
            this.panel2.Controls.Add(this.lblTempWorkRise);
            this.panel2.Controls.Add(this.groupTempWorkRise);
            this.panel2.Controls.Add(this.lblPressWorkRise);
            this.panel2.Controls.Add(this.groupPressWorkRise);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 945);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(667, 160);
            this.panel2.TabIndex = 33;
            // 
            // lblCCChgVoltPrtFloor
            // 
            this.lblCCChgVoltPrtFloor.AutoSize = true;
            this.lblCCChgVoltPrtFloor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltPrtFloor.Location = new System.Drawing.Point(327, 1);
            this.lblCCChgVoltPrtFloor.Name = "lblCCChgVoltPrtFloor";
            this.lblCCChgVoltPrtFloor.Size = new System.Drawing.Size(118, 18);
            this.lblCCChgVoltPrtFloor.TabIndex = 24;
            this.lblCCChgVoltPrtFloor.Text = "电压突降(整层通道)";
            // 
            // groupCCChgVoltPrtFloor
            // 
            this.groupCCChgVoltPrtFloor.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltPrtFloor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCCChgVoltPrtFloor.Controls.Add(this.lblCCChgVoltAbsFloor);
            this.groupCCChgVoltPrtFloor.Controls.Add(this.checkBoxCCChgOpenBed);
            this.groupCCChgVoltPrtFloor.Controls.Add(this.lblCCChgUnitVoltFLoor);
            this.groupCCChgVoltPrtFloor.Controls.Add(this.txtCCChgVoltPrtFloor);
            this.groupCCChgVoltPrtFloor.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCCChgVoltPrtFloor.DrawTitleBox = false;
            this.groupCCChgVoltPrtFloor.Location = new System.Drawing.Point(316, 9);
            this.groupCCChgVoltPrtFloor.Name = "groupCCChgVoltPrtFloor";
            this.groupCCChgVoltPrtFloor.Size = new System.Drawing.Size(342, 37);
            this.groupCCChgVoltPrtFloor.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltPrtFloor.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltPrtFloor.Style.BackColorGradientAngle = 90;
            this.groupCCChgVoltPrtFloor.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrtFloor.Style.BorderBottomWidth = 1;
            this.groupCCChgVoltPrtFloor.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCCChgVoltPrtFloor.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrtFloor.Style.BorderLeftWidth = 1;
            this.groupCCChgVoltPrtFloor.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrtFloor.Style.BorderRightWidth = 1;
            this.groupCCChgVoltPrtFloor.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrtFloor.Style.BorderTopWidth = 1;
            this.groupCCChgVoltPrtFloor.Style.CornerDiameter = 4;
            this.groupCCChgVoltPrtFloor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCCChgVoltPrtFloor.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCCChgVoltPrtFloor.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupCCChgVoltPrtFloor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVoltPrtFloor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVoltPrtFloor.TabIndex = 5;
            // 
            // lblCCChgVoltAbsFloor
            // 
            this.lblCCChgVoltAbsFloor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltAbsFloor.Location = new System.Drawing.Point(4, 10);
            this.lblCCChgVoltAbsFloor.Name = "lblCCChgVoltAbsFloor";
            this.lblCCChgVoltAbsFloor.Size = new System.Drawing.Size(132, 18);
            this.lblCCChgVoltAbsFloor.TabIndex = 24;
            this.lblCCChgVoltAbsFloor.Text = "绝对值 >= ";
            this.lblCCChgVoltAbsFloor.WordWrap = true;
            // 
            // checkBoxCCChgOpenBed
            // 
            this.checkBoxCCChgOpenBed.AutoSize = true;
            this.checkBoxCCChgOpenBed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxCCChgOpenBed.Location = new System.Drawing.Point(240, 10);
            this.checkBoxCCChgOpenBed.Name = "checkBoxCCChgOpenBed";
            this.checkBoxCCChgOpenBed.Size = new System.Drawing.Size(76, 18);
            this.checkBoxCCChgOpenBed.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxCCChgOpenBed.TabIndex = 21;
            this.checkBoxCCChgOpenBed.Text = "压床打开";
            // 
            // lblCCChgUnitVoltFLoor
            // 
            this.lblCCChgUnitVoltFLoor.AutoSize = true;
            this.lblCCChgUnitVoltFLoor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgUnitVoltFLoor.Location = new System.Drawing.Point(220, 12);
            this.lblCCChgUnitVoltFLoor.Name = "lblCCChgUnitVoltFLoor";
            this.lblCCChgUnitVoltFLoor.Size = new System.Drawing.Size(19, 16);
            this.lblCCChgUnitVoltFLoor.TabIndex = 20;
            this.lblCCChgUnitVoltFLoor.Text = "mV";
            // 
            // txtCCChgVoltPrtFloor
            // 
            this.txtCCChgVoltPrtFloor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCCChgVoltPrtFloor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgVoltPrtFloor.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgVoltPrtFloor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCCChgVoltPrtFloor.Location = new System.Drawing.Point(142, 6);
            this.txtCCChgVoltPrtFloor.MaxLength = 7;
            this.txtCCChgVoltPrtFloor.Name = "txtCCChgVoltPrtFloor";
            this.txtCCChgVoltPrtFloor.Size = new System.Drawing.Size(70, 23);
            this.txtCCChgVoltPrtFloor.TabIndex = 11;
            this.txtCCChgVoltPrtFloor.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgVoltPrtFloor.TextEncode")));
            this.txtCCChgVoltPrtFloor.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // lblCurrSave
            // 
            this.lblCurrSave.AutoSize = true;
            this.lblCurrSave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrSave.Location = new System.Drawing.Point(22, 110);
            this.lblCurrSave.Name = "lblCurrSave";
            this.lblCurrSave.Size = new System.Drawing.Size(278, 18);
            this.lblCurrSave.TabIndex = 31;
            this.lblCurrSave.Text = "异常电流保护(所有通道进入保护状态并执行断电)";
            // 
            // groupPanelCurrSafe
            // 
            this.groupPanelCurrSafe.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelCurrSafe.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelCurrSafe.Controls.Add(this.checkBoxCurrSave);
            this.groupPanelCurrSafe.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelCurrSafe.DrawTitleBox = false;
            this.groupPanelCurrSafe.Location = new System.Drawing.Point(9, 115);
            this.groupPanelCurrSafe.Name = "groupPanelCurrSafe";
            this.groupPanelCurrSafe.Size = new System.Drawing.Size(650, 37);
            this.groupPanelCurrSafe.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupPanelCurrSafe.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupPanelCurrSafe.Style.BackColorGradientAngle = 90;
            this.groupPanelCurrSafe.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCurrSafe.Style.BorderBottomWidth = 1;
            this.groupPanelCurrSafe.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelCurrSafe.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCurrSafe.Style.BorderLeftWidth = 1;
            this.groupPanelCurrSafe.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCurrSafe.Style.BorderRightWidth = 1;
            this.groupPanelCurrSafe.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCurrSafe.Style.BorderTopWidth = 1;
            this.groupPanelCurrSafe.Style.CornerDiameter = 4;
            this.groupPanelCurrSafe.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelCurrSafe.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelCurrSafe.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelCurrSafe.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCurrSafe.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCurrSafe.TabIndex = 30;
            // 
            // checkBoxCurrSave
            // 
            this.checkBoxCurrSave.AutoSize = true;
            this.checkBoxCurrSave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxCurrSave.Location = new System.Drawing.Point(11, 10);
            this.checkBoxCurrSave.Name = "checkBoxCurrSave";
            this.checkBoxCurrSave.Size = new System.Drawing.Size(101, 18);
            this.checkBoxCurrSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxCurrSave.TabIndex = 21;
            this.checkBoxCurrSave.Text = "电流为负数时";
            // 
            // lblTempWorkRise
            // 
            this.lblTempWorkRise.AutoSize = true;
            this.lblTempWorkRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTempWorkRise.Location = new System.Drawing.Point(21, 0);
            this.lblTempWorkRise.Name = "lblTempWorkRise";
            this.lblTempWorkRise.Size = new System.Drawing.Size(105, 18);
            this.lblTempWorkRise.TabIndex = 29;
            this.lblTempWorkRise.Text = "温度忙时突升(T4)";
            // 
            // groupTempWorkRise
            // 
            this.groupTempWorkRise.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupTempWorkRise.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupTempWorkRise.Controls.Add(this.lblTempRise);
            this.groupTempWorkRise.Controls.Add(this.lblTempRiseUnit);
            this.groupTempWorkRise.Controls.Add(this.txtTempRise);
            this.groupTempWorkRise.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupTempWorkRise.DrawTitleBox = false;
            this.groupTempWorkRise.Location = new System.Drawing.Point(9, 8);
            this.groupTempWorkRise.Name = "groupTempWorkRise";
            this.groupTempWorkRise.Size = new System.Drawing.Size(303, 37);
            this.groupTempWorkRise.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupTempWorkRise.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupTempWorkRise.Style.BackColorGradientAngle = 90;
            this.groupTempWorkRise.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTempWorkRise.Style.BorderBottomWidth = 1;
            this.groupTempWorkRise.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupTempWorkRise.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTempWorkRise.Style.BorderLeftWidth = 1;
            this.groupTempWorkRise.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTempWorkRise.Style.BorderRightWidth = 1;
            this.groupTempWorkRise.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTempWorkRise.Style.BorderTopWidth = 1;
            this.groupTempWorkRise.Style.CornerDiameter = 4;
            this.groupTempWorkRise.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupTempWorkRise.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupTempWorkRise.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupTempWorkRise.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupTempWorkRise.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupTempWorkRise.TabIndex = 26;
            // 
            // lblTempRise
            // 
            this.lblTempRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTempRise.Location = new System.Drawing.Point(10, 9);
            this.lblTempRise.Name = "lblTempRise";
            this.lblTempRise.Size = new System.Drawing.Size(163, 16);
            this.lblTempRise.TabIndex = 23;
            this.lblTempRise.Text = "温度突升 >= ";
            this.lblTempRise.WordWrap = true;
            // 
            // lblTempRiseUnit
            // 
            this.lblTempRiseUnit.AutoSize = true;
            this.lblTempRiseUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTempRiseUnit.Location = new System.Drawing.Point(259, 10);
            this.lblTempRiseUnit.Name = "lblTempRiseUnit";
            this.lblTempRiseUnit.Size = new System.Drawing.Size(19, 16);
            this.lblTempRiseUnit.TabIndex = 17;
            this.lblTempRiseUnit.Text = "℃";
            // 
            // txtTempRise
            // 
            this.txtTempRise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtTempRise.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTempRise.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtTempRise.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtTempRise.Location = new System.Drawing.Point(179, 7);
            this.txtTempRise.MaxLength = 7;
            this.txtTempRise.Name = "txtTempRise";
            this.txtTempRise.Size = new System.Drawing.Size(70, 23);
            this.txtTempRise.TabIndex = 10;
            this.txtTempRise.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempRise.TextEncode")));
            this.txtTempRise.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // lblPressWorkRise
            // 
            this.lblPressWorkRise.AutoSize = true;
            this.lblPressWorkRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPressWorkRise.Location = new System.Drawing.Point(21, 52);
            this.lblPressWorkRise.Name = "lblPressWorkRise";
            this.lblPressWorkRise.Size = new System.Drawing.Size(105, 18);
            this.lblPressWorkRise.TabIndex = 28;
            this.lblPressWorkRise.Text = "气压忙时突升(P2)";
            // 
            // groupPressWorkRise
            // 
            this.groupPressWorkRise.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPressWorkRise.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPressWorkRise.Controls.Add(this.lblPressRise);
            this.groupPressWorkRise.Controls.Add(this.lblPressRiseUnit);
            this.groupPressWorkRise.Controls.Add(this.txtPressRise);
            this.groupPressWorkRise.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPressWorkRise.DrawTitleBox = false;
            this.groupPressWorkRise.Location = new System.Drawing.Point(9, 62);
            this.groupPressWorkRise.Name = "groupPressWorkRise";
            this.groupPressWorkRise.Size = new System.Drawing.Size(649, 37);
            this.groupPressWorkRise.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupPressWorkRise.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupPressWorkRise.Style.BackColorGradientAngle = 90;
            this.groupPressWorkRise.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPressWorkRise.Style.BorderBottomWidth = 1;
            this.groupPressWorkRise.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPressWorkRise.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPressWorkRise.Style.BorderLeftWidth = 1;
            this.groupPressWorkRise.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPressWorkRise.Style.BorderRightWidth = 1;
            this.groupPressWorkRise.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPressWorkRise.Style.BorderTopWidth = 1;
            this.groupPressWorkRise.Style.CornerDiameter = 4;
            this.groupPressWorkRise.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPressWorkRise.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPressWorkRise.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPressWorkRise.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPressWorkRise.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPressWorkRise.TabIndex = 27;
            // 
            // lblPressRise
            // 
            this.lblPressRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPressRise.Location = new System.Drawing.Point(4, 9);
            this.lblPressRise.Name = "lblPressRise";
            this.lblPressRise.Size = new System.Drawing.Size(129, 18);
            this.lblPressRise.TabIndex = 24;
            this.lblPressRise.Text = "真空值突升 >= ";
            this.lblPressRise.WordWrap = true;
            // 
            // lblPressRiseUnit
            // 
            this.lblPressRiseUnit.AutoSize = true;
            this.lblPressRiseUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPressRiseUnit.Location = new System.Drawing.Point(220, 10);
            this.lblPressRiseUnit.Name = "lblPressRiseUnit";
            this.lblPressRiseUnit.Size = new System.Drawing.Size(25, 16);
            this.lblPressRiseUnit.TabIndex = 20;
            this.lblPressRiseUnit.Text = "kpa";
            // 
            // txtPressRise
            // 
            this.txtPressRise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtPressRise.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPressRise.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPressRise.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtPressRise.Location = new System.Drawing.Point(142, 7);
            this.txtPressRise.MaxLength = 7;
            this.txtPressRise.Name = "txtPressRise";
            this.txtPressRise.Size = new System.Drawing.Size(70, 23);
            this.txtPressRise.TabIndex = 11;
            this.txtPressRise.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPressRise.TextEncode")));
            this.txtPressRise.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // panelCCChgVoltDip1
            // 
            this.panelCCChgVoltDip1.Controls.Add(this.lblCCChgVoltPrt);
            this.panelCCChgVoltDip1.Controls.Add(this.groupCCChgVoltPrt);
            this.panelCCChgVoltDip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCCChgVoltDip1.Location = new System.Drawing.Point(0, 887);
            this.panelCCChgVoltDip1.Name = "panelCCChgVoltDip1";
            this.panelCCChgVoltDip1.Size = new System.Drawing.Size(667, 58);
            this.panelCCChgVoltDip1.TabIndex = 82;
            // 
            // lblCCChgVoltPrt
            // 
            this.lblCCChgVoltPrt.AutoSize = true;
            this.lblCCChgVoltPrt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltPrt.Location = new System.Drawing.Point(23, 4);
            this.lblCCChgVoltPrt.Name = "lblCCChgVoltPrt";
            this.lblCCChgVoltPrt.Size = new System.Drawing.Size(81, 18);
            this.lblCCChgVoltPrt.TabIndex = 25;
            this.lblCCChgVoltPrt.Text = "电压突降(V4)";
            // 
            // groupCCChgVoltPrt
            // 
            this.groupCCChgVoltPrt.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltPrt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCCChgVoltPrt.Controls.Add(this.lblCCChgVoltPrtAbs);
            this.groupCCChgVoltPrt.Controls.Add(this.lblCCChgUnitVolt);
            this.groupCCChgVoltPrt.Controls.Add(this.txtCCChgVoltPrt);
            this.groupCCChgVoltPrt.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCCChgVoltPrt.DrawTitleBox = false;
            this.groupCCChgVoltPrt.Location = new System.Drawing.Point(9, 13);
            this.groupCCChgVoltPrt.Name = "groupCCChgVoltPrt";
            this.groupCCChgVoltPrt.Size = new System.Drawing.Size(649, 36);
            this.groupCCChgVoltPrt.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltPrt.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltPrt.Style.BackColorGradientAngle = 90;
            this.groupCCChgVoltPrt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrt.Style.BorderBottomWidth = 1;
            this.groupCCChgVoltPrt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCCChgVoltPrt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrt.Style.BorderLeftWidth = 1;
            this.groupCCChgVoltPrt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrt.Style.BorderRightWidth = 1;
            this.groupCCChgVoltPrt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrt.Style.BorderTopWidth = 1;
            this.groupCCChgVoltPrt.Style.CornerDiameter = 4;
            this.groupCCChgVoltPrt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCCChgVoltPrt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCCChgVoltPrt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupCCChgVoltPrt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVoltPrt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVoltPrt.TabIndex = 4;
            // 
            // lblCCChgVoltPrtAbs
            // 
            this.lblCCChgVoltPrtAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltPrtAbs.Location = new System.Drawing.Point(10, 8);
            this.lblCCChgVoltPrtAbs.Name = "lblCCChgVoltPrtAbs";
            this.lblCCChgVoltPrtAbs.Size = new System.Drawing.Size(163, 18);
            this.lblCCChgVoltPrtAbs.TabIndex = 23;
            this.lblCCChgVoltPrtAbs.Text = "绝对值 >= ";
            this.lblCCChgVoltPrtAbs.WordWrap = true;
            // 
            // lblCCChgUnitVolt
            // 
            this.lblCCChgUnitVolt.AutoSize = true;
            this.lblCCChgUnitVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgUnitVolt.Location = new System.Drawing.Point(259, 10);
            this.lblCCChgUnitVolt.Name = "lblCCChgUnitVolt";
            this.lblCCChgUnitVolt.Size = new System.Drawing.Size(19, 16);
            this.lblCCChgUnitVolt.TabIndex = 17;
            this.lblCCChgUnitVolt.Text = "mV";
            // 
            // txtCCChgVoltPrt
            // 
            this.txtCCChgVoltPrt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCCChgVoltPrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgVoltPrt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgVoltPrt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCCChgVoltPrt.Location = new System.Drawing.Point(179, 6);
            this.txtCCChgVoltPrt.MaxLength = 7;
            this.txtCCChgVoltPrt.Name = "txtCCChgVoltPrt";
            this.txtCCChgVoltPrt.Size = new System.Drawing.Size(70, 23);
            this.txtCCChgVoltPrt.TabIndex = 10;
            this.txtCCChgVoltPrt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgVoltPrt.TextEncode")));
            this.txtCCChgVoltPrt.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // panelCCChgVoltDip2
            // 
            this.panelCCChgVoltDip2.Controls.Add(this.lblCCChgVoltDip);
            this.panelCCChgVoltDip2.Controls.Add(this.groupPanel2);
            this.panelCCChgVoltDip2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCCChgVoltDip2.Location = new System.Drawing.Point(0, 797);
            this.panelCCChgVoltDip2.Name = "panelCCChgVoltDip2";
            this.panelCCChgVoltDip2.Size = new System.Drawing.Size(667, 90);
            this.panelCCChgVoltDip2.TabIndex = 81;
            // 
            // lblCCChgVoltDip
            // 
            this.lblCCChgVoltDip.AutoSize = true;
            this.lblCCChgVoltDip.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltDip.Location = new System.Drawing.Point(23, 4);
            this.lblCCChgVoltDip.Name = "lblCCChgVoltDip";
            this.lblCCChgVoltDip.Size = new System.Drawing.Size(56, 18);
            this.lblCCChgVoltDip.TabIndex = 29;
            this.lblCCChgVoltDip.Text = "电压突降";
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.lblEndCap);
            this.groupPanel2.Controls.Add(this.lblStartCap);
            this.groupPanel2.Controls.Add(this.lblEndCapUnit);
            this.groupPanel2.Controls.Add(this.txtEndCap);
            this.groupPanel2.Controls.Add(this.lblStartCapUnit);
            this.groupPanel2.Controls.Add(this.txtStartCap);
            this.groupPanel2.Controls.Add(this.lblDipVolt);
            this.groupPanel2.Controls.Add(this.lblDipVoltUnit);
            this.groupPanel2.Controls.Add(this.txtDipVolt);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.DrawTitleBox = false;
            this.groupPanel2.Location = new System.Drawing.Point(9, 13);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(649, 66);
            this.groupPanel2.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 28;
            // 
            // lblEndCap
            // 
            this.lblEndCap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEndCap.Location = new System.Drawing.Point(332, 9);
            this.lblEndCap.Name = "lblEndCap";
            this.lblEndCap.Size = new System.Drawing.Size(127, 21);
            this.lblEndCap.TabIndex = 29;
            this.lblEndCap.Text = "结束容量";
            this.lblEndCap.WordWrap = true;
            // 
            // lblStartCap
            // 
            this.lblStartCap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartCap.Location = new System.Drawing.Point(10, 9);
            this.lblStartCap.Name = "lblStartCap";
            this.lblStartCap.Size = new System.Drawing.Size(163, 19);
            this.lblStartCap.TabIndex = 28;
            this.lblStartCap.Text = "开始容量";
            this.lblStartCap.WordWrap = true;
            // 
            // lblEndCapUnit
            // 
            this.lblEndCapUnit.AutoSize = true;
            this.lblEndCapUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEndCapUnit.Location = new System.Drawing.Point(546, 13);
            this.lblEndCapUnit.Name = "lblEndCapUnit";
            this.lblEndCapUnit.Size = new System.Drawing.Size(25, 16);
            this.lblEndCapUnit.TabIndex = 27;
            this.lblEndCapUnit.Text = "mAh";
            // 
            // txtEndCap
            // 
            this.txtEndCap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtEndCap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEndCap.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtEndCap.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtEndCap.Location = new System.Drawing.Point(465, 8);
            this.txtEndCap.Name = "txtEndCap";
            this.txtEndCap.Size = new System.Drawing.Size(70, 23);
            this.txtEndCap.TabIndex = 25;
            this.txtEndCap.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtEndCap.TextEncode")));
            this.txtEndCap.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // lblStartCapUnit
            // 
            this.lblStartCapUnit.AutoSize = true;
            this.lblStartCapUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartCapUnit.Location = new System.Drawing.Point(259, 13);
            this.lblStartCapUnit.Name = "lblStartCapUnit";
            this.lblStartCapUnit.Size = new System.Drawing.Size(25, 16);
            this.lblStartCapUnit.TabIndex = 26;
            this.lblStartCapUnit.Text = "mAh";
            // 
            // txtStartCap
            // 
            this.txtStartCap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtStartCap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStartCap.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtStartCap.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtStartCap.Location = new System.Drawing.Point(179, 8);
            this.txtStartCap.MaxLength = 7;
            this.txtStartCap.Name = "txtStartCap";
            this.txtStartCap.Size = new System.Drawing.Size(70, 23);
            this.txtStartCap.TabIndex = 24;
            this.txtStartCap.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtStartCap.TextEncode")));
            this.txtStartCap.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblDipVolt
            // 
            this.lblDipVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDipVolt.Location = new System.Drawing.Point(10, 34);
            this.lblDipVolt.Name = "lblDipVolt";
            this.lblDipVolt.Size = new System.Drawing.Size(163, 18);
            this.lblDipVolt.TabIndex = 23;
            this.lblDipVolt.Text = "突降电压";
            this.lblDipVolt.WordWrap = true;
            // 
            // lblDipVoltUnit
            // 
            this.lblDipVoltUnit.AutoSize = true;
            this.lblDipVoltUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDipVoltUnit.Location = new System.Drawing.Point(259, 36);
            this.lblDipVoltUnit.Name = "lblDipVoltUnit";
            this.lblDipVoltUnit.Size = new System.Drawing.Size(19, 16);
            this.lblDipVoltUnit.TabIndex = 17;
            this.lblDipVoltUnit.Text = "mV";
            // 
            // txtDipVolt
            // 
            this.txtDipVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtDipVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDipVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtDipVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtDipVolt.Location = new System.Drawing.Point(179, 32);
            this.txtDipVolt.MaxLength = 7;
            this.txtDipVolt.Name = "txtDipVolt";
            this.txtDipVolt.Size = new System.Drawing.Size(70, 23);
            this.txtDipVolt.TabIndex = 10;
            this.txtDipVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDipVolt.TextEncode")));
            this.txtDipVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.NumberAndLetter;
            // 
            // panelAdjacent
            // 
            this.panelAdjacent.Controls.Add(this.lblAdjacentVoltDrop);
            this.panelAdjacent.Controls.Add(this.groupPanel1);
            this.panelAdjacent.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAdjacent.Location = new System.Drawing.Point(0, 662);
            this.panelAdjacent.Name = "panelAdjacent";
            this.panelAdjacent.Size = new System.Drawing.Size(667, 135);
            this.panelAdjacent.TabIndex = 34;
            // 
            // lblAdjacentVoltDrop
            // 
            this.lblAdjacentVoltDrop.AutoSize = true;
            this.lblAdjacentVoltDrop.BackColor = System.Drawing.SystemColors.Control;
            this.lblAdjacentVoltDrop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdjacentVoltDrop.Location = new System.Drawing.Point(21, 5);
            this.lblAdjacentVoltDrop.Name = "lblAdjacentVoltDrop";
            this.lblAdjacentVoltDrop.Size = new System.Drawing.Size(118, 18);
            this.lblAdjacentVoltDrop.TabIndex = 26;
            this.lblAdjacentVoltDrop.Text = "相邻电压下降异常点";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.dataGridViewAdjacentVoltDrop);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.DrawTitleBox = false;
            this.groupPanel1.Location = new System.Drawing.Point(9, 11);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(649, 117);
            this.groupPanel1.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 25;
            // 
            // dataGridViewAdjacentVoltDrop
            // 
            this.dataGridViewAdjacentVoltDrop.AllowUserToAddRows = false;
            this.dataGridViewAdjacentVoltDrop.AllowUserToResizeRows = false;
            this.dataGridViewAdjacentVoltDrop.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewAdjacentVoltDrop.bIntervalColor = false;
            this.dataGridViewAdjacentVoltDrop.bNeedDisableGray = false;
            this.dataGridViewAdjacentVoltDrop.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdjacentVoltDrop.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdjacentVoltDrop.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewAdjacentVoltDrop.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAdjacentVoltDrop.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAdjIndex,
            this.colAdjCapL,
            this.colAdjCapH,
            this.colAdjTime,
            this.colAdjAbs,
            this.colAdjErrCount,
            this.dataGridViewTextBoxColumn7});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAdjacentVoltDrop.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewAdjacentVoltDrop.EnableCellValueChanged = true;
            this.dataGridViewAdjacentVoltDrop.EnableHeadersVisualStyles = false;
            this.dataGridViewAdjacentVoltDrop.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewAdjacentVoltDrop.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewAdjacentVoltDrop.Location = new System.Drawing.Point(7, 11);
            this.dataGridViewAdjacentVoltDrop.Name = "dataGridViewAdjacentVoltDrop";
            this.dataGridViewAdjacentVoltDrop.ReDrawHead = false;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdjacentVoltDrop.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewAdjacentVoltDrop.RowHeadersVisible = false;
            this.dataGridViewAdjacentVoltDrop.RowTemplate.Height = 23;
            this.dataGridViewAdjacentVoltDrop.Size = new System.Drawing.Size(635, 93);
            this.dataGridViewAdjacentVoltDrop.TabIndex = 1;
            // 
            // colAdjIndex
            // 
            this.colAdjIndex.HeaderText = "段号";
            this.colAdjIndex.Name = "colAdjIndex";
            this.colAdjIndex.ReadOnly = true;
            this.colAdjIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdjIndex.Width = 85;
            // 
            // colAdjCapL
            // 
            this.colAdjCapL.HeaderText = "容量下限(mAh)";
            this.colAdjCapL.Max = 9999999D;
            this.colAdjCapL.Name = "colAdjCapL";
        }
    }
}
