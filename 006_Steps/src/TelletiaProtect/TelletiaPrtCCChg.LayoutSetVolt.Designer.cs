using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;

namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtCCChg : Form
    {
        private void InitializeComponentPart4()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TelletiaPrtCCChg));

            this.lblMoreThanCCChgVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMoreThanCCChgVolt.Location = new System.Drawing.Point(335, 4);
            this.lblMoreThanCCChgVolt.Name = "lblMoreThanCCChgVolt";
            this.lblMoreThanCCChgVolt.Size = new System.Drawing.Size(155, 18);
            this.lblMoreThanCCChgVolt.TabIndex = 40;
            this.lblMoreThanCCChgVolt.Text = "规定的时间内超出设定电压";

            this.grpMoreThanCCChgVolt.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpMoreThanCCChgVolt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpMoreThanCCChgVolt.Controls.Add(this.lblMoreThanCCChgVoltH);
            this.grpMoreThanCCChgVolt.Controls.Add(this.lblMoreThanCCChgTime);
            this.grpMoreThanCCChgVolt.Controls.Add(this.lblMoreThanCCChgUnitVoltH);
            this.grpMoreThanCCChgVolt.Controls.Add(this.txtMoreThanCCChgVoltH);
            this.grpMoreThanCCChgVolt.Controls.Add(this.txtMoreThanCCChgSec);
            this.grpMoreThanCCChgVolt.Controls.Add(this.txtMoreThanCCChgMin);
            this.grpMoreThanCCChgVolt.Controls.Add(this.lblMoreThanCCChgSec);
            this.grpMoreThanCCChgVolt.Controls.Add(this.lblMoreThanCCChgMin);
            this.grpMoreThanCCChgVolt.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpMoreThanCCChgVolt.DrawTitleBox = false;
            this.grpMoreThanCCChgVolt.Location = new System.Drawing.Point(324, 11);
            this.grpMoreThanCCChgVolt.Name = "grpMoreThanCCChgVolt";
            this.grpMoreThanCCChgVolt.Size = new System.Drawing.Size(334, 73);
            this.grpMoreThanCCChgVolt.Style.BackColor = System.Drawing.SystemColors.Control;
            this.grpMoreThanCCChgVolt.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.grpMoreThanCCChgVolt.Style.BackColorGradientAngle = 90;
            this.grpMoreThanCCChgVolt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMoreThanCCChgVolt.Style.BorderBottomWidth = 1;
            this.grpMoreThanCCChgVolt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpMoreThanCCChgVolt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMoreThanCCChgVolt.Style.BorderLeftWidth = 1;
            this.grpMoreThanCCChgVolt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMoreThanCCChgVolt.Style.BorderRightWidth = 1;
            this.grpMoreThanCCChgVolt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMoreThanCCChgVolt.Style.BorderTopWidth = 1;
            this.grpMoreThanCCChgVolt.Style.CornerDiameter = 4;
            this.grpMoreThanCCChgVolt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpMoreThanCCChgVolt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpMoreThanCCChgVolt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpMoreThanCCChgVolt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMoreThanCCChgVolt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMoreThanCCChgVolt.TabIndex = 39;

            this.lblMoreThanCCChgVoltH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMoreThanCCChgVoltH.Location = new System.Drawing.Point(8, 34);
            this.lblMoreThanCCChgVoltH.Name = "lblMoreThanCCChgVoltH";
            this.lblMoreThanCCChgVoltH.Size = new System.Drawing.Size(146, 22);
            this.lblMoreThanCCChgVoltH.TabIndex = 18;
            this.lblMoreThanCCChgVoltH.Text = "电压上限 >= ";
            this.lblMoreThanCCChgVoltH.WordWrap = true;
            // lblMoreThanCCChgTime
            this.lblMoreThanCCChgTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMoreThanCCChgTime.Location = new System.Drawing.Point(8, 8);
            this.lblMoreThanCCChgTime.Name = "lblMoreThanCCChgTime";
            this.lblMoreThanCCChgTime.Size = new System.Drawing.Size(146, 20);
            this.lblMoreThanCCChgTime.TabIndex = 17;
            this.lblMoreThanCCChgTime.Text = "充电时间";
            this.lblMoreThanCCChgTime.WordWrap = true;
            // lblMoreThanCCChgUnitVoltH
            this.lblMoreThanCCChgUnitVoltH.AutoSize = true;
            this.lblMoreThanCCChgUnitVoltH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMoreThanCCChgUnitVoltH.Location = new System.Drawing.Point(240, 37);
            this.lblMoreThanCCChgUnitVoltH.Name = "lblMoreThanCCChgUnitVoltH";
            this.lblMoreThanCCChgUnitVoltH.Size = new System.Drawing.Size(19, 16);
            this.lblMoreThanCCChgUnitVoltH.TabIndex = 14;
            this.lblMoreThanCCChgUnitVoltH.Text = "mV";
            // txtMoreThanCCChgVoltH
            this.txtMoreThanCCChgVoltH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtMoreThanCCChgVoltH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMoreThanCCChgVoltH.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtMoreThanCCChgVoltH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtMoreThanCCChgVoltH.Location = new System.Drawing.Point(160, 34);
            this.txtMoreThanCCChgVoltH.MaxLength = 7;
            this.txtMoreThanCCChgVoltH.Name = "txtMoreThanCCChgVoltH";
            this.txtMoreThanCCChgVoltH.Size = new System.Drawing.Size(70, 23);
            this.txtMoreThanCCChgVoltH.TabIndex = 5;
            this.txtMoreThanCCChgVoltH.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtMoreThanCCChgVoltH.TextEncode")));
            this.txtMoreThanCCChgVoltH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // txtMoreThanCCChgSec
            this.txtMoreThanCCChgSec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtMoreThanCCChgSec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMoreThanCCChgSec.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtMoreThanCCChgSec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtMoreThanCCChgSec.Location = new System.Drawing.Point(223, 8);
            this.txtMoreThanCCChgSec.Max = 59D;
            this.txtMoreThanCCChgSec.MaxLength = 2;
            this.txtMoreThanCCChgSec.Min = 0D;
            this.txtMoreThanCCChgSec.Name = "txtMoreThanCCChgSec";
            this.txtMoreThanCCChgSec.Size = new System.Drawing.Size(35, 23);
            this.txtMoreThanCCChgSec.TabIndex = 3;
            this.txtMoreThanCCChgSec.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtMoreThanCCChgSec.TextEncode")));
            this.txtMoreThanCCChgSec.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            // txtMoreThanCCChgMin
            this.txtMoreThanCCChgMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtMoreThanCCChgMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMoreThanCCChgMin.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtMoreThanCCChgMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtMoreThanCCChgMin.Location = new System.Drawing.Point(160, 8);
            this.txtMoreThanCCChgMin.Max = 9999D;
            this.txtMoreThanCCChgMin.MaxLength = 4;
            this.txtMoreThanCCChgMin.Min = 0D;
            this.txtMoreThanCCChgMin.Name = "txtMoreThanCCChgMin";
            this.txtMoreThanCCChgMin.Size = new System.Drawing.Size(35, 23);
            this.txtMoreThanCCChgMin.TabIndex = 2;
            this.txtMoreThanCCChgMin.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtMoreThanCCChgMin.TextEncode")));
            this.txtMoreThanCCChgMin.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            // lblMoreThanCCChgSec
            this.lblMoreThanCCChgSec.AutoSize = true;
            this.lblMoreThanCCChgSec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMoreThanCCChgSec.Location = new System.Drawing.Point(260, 12);
            this.lblMoreThanCCChgSec.Name = "lblMoreThanCCChgSec";
            this.lblMoreThanCCChgSec.Size = new System.Drawing.Size(13, 16);
            this.lblMoreThanCCChgSec.TabIndex = 7;
            this.lblMoreThanCCChgSec.Text = "s";
            // lblMoreThanCCChgMin
            this.lblMoreThanCCChgMin.AutoSize = true;
            this.lblMoreThanCCChgMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMoreThanCCChgMin.Location = new System.Drawing.Point(198, 12);
            this.lblMoreThanCCChgMin.Name = "lblMoreThanCCChgMin";
            this.lblMoreThanCCChgMin.Size = new System.Drawing.Size(25, 16);
            this.lblMoreThanCCChgMin.TabIndex = 6;
            this.lblMoreThanCCChgMin.Text = "min";

            this.lblCCChgVolt2.AutoSize = true;
            this.lblCCChgVolt2.BackColor = System.Drawing.SystemColors.Control;
            this.lblCCChgVolt2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVolt2.Location = new System.Drawing.Point(21, 4);
            this.lblCCChgVolt2.Name = "lblCCChgVolt2";
            this.lblCCChgVolt2.Size = new System.Drawing.Size(155, 18);
            this.lblCCChgVolt2.TabIndex = 38;
            this.lblCCChgVolt2.Text = "规定的时间内充到设定电压";

            this.grpCCChgVolt.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCCChgVolt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpCCChgVolt.Controls.Add(this.lblCCChgVoltL2);
            this.grpCCChgVolt.Controls.Add(this.lblCCChgTime2);
            this.grpCCChgVolt.Controls.Add(this.lblCCChgUnitVoltL2);
            this.grpCCChgVolt.Controls.Add(this.txtCCChgVoltL2);
            this.grpCCChgVolt.Controls.Add(this.txtCCChgSec2);
            this.grpCCChgVolt.Controls.Add(this.txtCCChgMin2);
            this.grpCCChgVolt.Controls.Add(this.lblCCChgSec2);
            this.grpCCChgVolt.Controls.Add(this.lblCCChgMin2);
            this.grpCCChgVolt.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpCCChgVolt.DrawTitleBox = false;
            this.grpCCChgVolt.Location = new System.Drawing.Point(9, 11);
            this.grpCCChgVolt.Name = "grpCCChgVolt";
            this.grpCCChgVolt.Size = new System.Drawing.Size(309, 73);
            this.grpCCChgVolt.Style.BackColor = System.Drawing.SystemColors.Control;
            this.grpCCChgVolt.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.grpCCChgVolt.Style.BackColorGradientAngle = 90;
            this.grpCCChgVolt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCCChgVolt.Style.BorderBottomWidth = 1;
            this.grpCCChgVolt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpCCChgVolt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCCChgVolt.Style.BorderLeftWidth = 1;
            this.grpCCChgVolt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCCChgVolt.Style.BorderRightWidth = 1;
            this.grpCCChgVolt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCCChgVolt.Style.BorderTopWidth = 1;
            this.grpCCChgVolt.Style.CornerDiameter = 4;
            this.grpCCChgVolt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCCChgVolt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpCCChgVolt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpCCChgVolt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCCChgVolt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCCChgVolt.TabIndex = 37;

            this.lblCCChgVoltL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltL2.Location = new System.Drawing.Point(8, 37);
            this.lblCCChgVoltL2.Name = "lblCCChgVoltL2";
            this.lblCCChgVoltL2.Size = new System.Drawing.Size(146, 21);
            this.lblCCChgVoltL2.TabIndex = 19;
            this.lblCCChgVoltL2.Text = "电压下限 <=";
            this.lblCCChgVoltL2.WordWrap = true;
            // lblCCChgTime2
            this.lblCCChgTime2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgTime2.Location = new System.Drawing.Point(8, 8);
            this.lblCCChgTime2.Name = "lblCCChgTime2";
            this.lblCCChgTime2.Size = new System.Drawing.Size(146, 20);
            this.lblCCChgTime2.TabIndex = 17;
            this.lblCCChgTime2.Text = "充电时间";
            this.lblCCChgTime2.WordWrap = true;
            // lblCCChgUnitVoltL2
            this.lblCCChgUnitVoltL2.AutoSize = true;
            this.lblCCChgUnitVoltL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgUnitVoltL2.Location = new System.Drawing.Point(240, 39);
            this.lblCCChgUnitVoltL2.Name = "lblCCChgUnitVoltL2";
            this.lblCCChgUnitVoltL2.Size = new System.Drawing.Size(19, 16);
            this.lblCCChgUnitVoltL2.TabIndex = 16;
            this.lblCCChgUnitVoltL2.Text = "mV";
            // txtCCChgVoltL2
            this.txtCCChgVoltL2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCCChgVoltL2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgVoltL2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgVoltL2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCCChgVoltL2.Location = new System.Drawing.Point(160, 36);
            this.txtCCChgVoltL2.MaxLength = 7;
            this.txtCCChgVoltL2.Name = "txtCCChgVoltL2";
            this.txtCCChgVoltL2.Size = new System.Drawing.Size(70, 23);
            this.txtCCChgVoltL2.TabIndex = 6;
            this.txtCCChgVoltL2.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgVoltL2.TextEncode")));
            this.txtCCChgVoltL2.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // txtCCChgSec2
            this.txtCCChgSec2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCCChgSec2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgSec2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgSec2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCCChgSec2.Location = new System.Drawing.Point(223, 8);
            this.txtCCChgSec2.Max = 59D;
            this.txtCCChgSec2.MaxLength = 2;
            this.txtCCChgSec2.Min = 0D;
            this.txtCCChgSec2.Name = "txtCCChgSec2";
            this.txtCCChgSec2.Size = new System.Drawing.Size(35, 23);
            this.txtCCChgSec2.TabIndex = 3;
            this.txtCCChgSec2.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgSec2.TextEncode")));
            this.txtCCChgSec2.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            // txtCCChgMin2
            this.txtCCChgMin2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCCChgMin2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgMin2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgMin2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCCChgMin2.Location = new System.Drawing.Point(160, 8);
            this.txtCCChgMin2.Max = 9999D;
            this.txtCCChgMin2.MaxLength = 4;
            this.txtCCChgMin2.Min = 0D;
            this.txtCCChgMin2.Name = "txtCCChgMin2";
            this.txtCCChgMin2.Size = new System.Drawing.Size(35, 23);
            this.txtCCChgMin2.TabIndex = 2;
            this.txtCCChgMin2.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgMin2.TextEncode")));
            this.txtCCChgMin2.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            // lblCCChgSec2
            this.lblCCChgSec2.AutoSize = true;
            this.lblCCChgSec2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgSec2.Location = new System.Drawing.Point(260, 12);
            this.lblCCChgSec2.Name = "lblCCChgSec2";
            this.lblCCChgSec2.Size = new System.Drawing.Size(13, 16);
            this.lblCCChgSec2.TabIndex = 7;
            this.lblCCChgSec2.Text = "s";
            // lblCCChgMin2
            this.lblCCChgMin2.AutoSize = true;
            this.lblCCChgMin2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgMin2.Location = new System.Drawing.Point(198, 12);
            this.lblCCChgMin2.Name = "lblCCChgMin2";
            this.lblCCChgMin2.Size = new System.Drawing.Size(25, 16);
            this.lblCCChgMin2.TabIndex = 6;
            this.lblCCChgMin2.Text = "min";

            // panelCCChgVolt
            this.panelCCChgVolt.Controls.Add(this.lblCCChgVolt);
            this.panelCCChgVolt.Controls.Add(this.groupCCChgVolt);
            this.panelCCChgVolt.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCCChgVolt.Location = new System.Drawing.Point(0, 0);
            this.panelCCChgVolt.Name = "panelCCChgVolt";
            this.panelCCChgVolt.Size = new System.Drawing.Size(667, 92);
            this.panelCCChgVolt.TabIndex = 60;
            this.panelCCChgVolt.Visible = false;

            this.lblCCChgVolt.BackColor = System.Drawing.SystemColors.Control;
            this.lblCCChgVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVolt.Location = new System.Drawing.Point(21, 5);
            this.lblCCChgVolt.Name = "lblCCChgVolt";
            this.lblCCChgVolt.Size = new System.Drawing.Size(291, 18);
            this.lblCCChgVolt.TabIndex = 21;
            this.lblCCChgVolt.Text = "规定的时间内充到(超出)设定电压";

            this.groupCCChgVolt.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVolt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCCChgVolt.Controls.Add(this.lblCCChgVoltL);
            this.groupCCChgVolt.Controls.Add(this.lblCCChgVoltH);
            this.groupCCChgVolt.Controls.Add(this.lblCCChgTime);
            this.groupCCChgVolt.Controls.Add(this.lblCCChgUnitVoltL);
            this.groupCCChgVolt.Controls.Add(this.txtCCChgVoltL);
            this.groupCCChgVolt.Controls.Add(this.lblCCChgUnitVoltH);
            this.groupCCChgVolt.Controls.Add(this.txtCCChgVoltH);
            this.groupCCChgVolt.Controls.Add(this.txtCCChgSec);
            this.groupCCChgVolt.Controls.Add(this.txtCCChgMin);
            this.groupCCChgVolt.Controls.Add(this.lblCCChgSec);
            this.groupCCChgVolt.Controls.Add(this.lblCCChgMin);
            this.groupCCChgVolt.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCCChgVolt.DrawTitleBox = false;
            this.groupCCChgVolt.Location = new System.Drawing.Point(9, 13);
            this.groupCCChgVolt.Name = "groupCCChgVolt";
            this.groupCCChgVolt.Size = new System.Drawing.Size(649, 72);
            this.groupCCChgVolt.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVolt.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCCChgVolt.Style.BackColorGradientAngle = 90;
            this.groupCCChgVolt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVolt.Style.BorderBottomWidth = 1;
            this.groupCCChgVolt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCCChgVolt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVolt.Style.BorderLeftWidth = 1;
            this.groupCCChgVolt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVolt.Style.BorderRightWidth = 1;
            this.groupCCChgVolt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVolt.Style.BorderTopWidth = 1;
            this.groupCCChgVolt.Style.CornerDiameter = 4;
            this.groupCCChgVolt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCCChgVolt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCCChgVolt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupCCChgVolt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVolt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVolt.TabIndex = 0;

            this.lblCCChgVoltL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltL.Location = new System.Drawing.Point(382, 34);
            this.lblCCChgVoltL.Name = "lblCCChgVoltL";
            this.lblCCChgVoltL.Size = new System.Drawing.Size(146, 21);
            this.lblCCChgVoltL.TabIndex = 19;
            this.lblCCChgVoltL.Text = "电压下限 <=";
            this.lblCCChgVoltL.WordWrap = true;
            // lblCCChgVoltH
            this.lblCCChgVoltH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltH.Location = new System.Drawing.Point(8, 34);
            this.lblCCChgVoltH.Name = "lblCCChgVoltH";
            this.lblCCChgVoltH.Size = new System.Drawing.Size(146, 22);
            this.lblCCChgVoltH.TabIndex = 18;
            this.lblCCChgVoltH.Text = "电压上限 >= ";
            this.lblCCChgVoltH.WordWrap = true;
            // lblCCChgTime
            this.lblCCChgTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgTime.Location = new System.Drawing.Point(8, 8);
            this.lblCCChgTime.Name = "lblCCChgTime";
            this.lblCCChgTime.Size = new System.Drawing.Size(146, 20);
            this.lblCCChgTime.TabIndex = 17;
            this.lblCCChgTime.Text = "充电时间";
            this.lblCCChgTime.WordWrap = true;
            // lblCCChgUnitVoltL
            this.lblCCChgUnitVoltL.AutoSize = true;
            this.lblCCChgUnitVoltL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgUnitVoltL.Location = new System.Drawing.Point(623, 37);
            this.lblCCChgUnitVoltL.Name = "lblCCChgUnitVoltL";
            this.lblCCChgUnitVoltL.Size = new System.Drawing.Size(19, 16);
            this.lblCCChgUnitVoltL.TabIndex = 16;
            this.lblCCChgUnitVoltL.Text = "mV";
            // txtCCChgVoltL
            this.txtCCChgVoltL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCCChgVoltL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgVoltL.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgVoltL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCCChgVoltL.Location = new System.Drawing.Point(541, 34);
            this.txtCCChgVoltL.MaxLength = 7;
            this.txtCCChgVoltL.Name = "txtCCChgVoltL";
            this.txtCCChgVoltL.Size = new System.Drawing.Size(70, 23);
            this.txtCCChgVoltL.TabIndex = 6;
            this.txtCCChgVoltL.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgVoltL.TextEncode")));
            this.txtCCChgVoltL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // lblCCChgUnitVoltH
            this.lblCCChgUnitVoltH.AutoSize = true;
            this.lblCCChgUnitVoltH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgUnitVoltH.Location = new System.Drawing.Point(240, 37);
            this.lblCCChgUnitVoltH.Name = "lblCCChgUnitVoltH";
            this.lblCCChgUnitVoltH.Size = new System.Drawing.Size(19, 16);
            this.lblCCChgUnitVoltH.TabIndex = 14;
            this.lblCCChgUnitVoltH.Text = "mV";
            // txtCCChgVoltH
            this.txtCCChgVoltH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCCChgVoltH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgVoltH.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgVoltH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCCChgVoltH.Location = new System.Drawing.Point(160, 34);
            this.txtCCChgVoltH.MaxLength = 7;
            this.txtCCChgVoltH.Name = "txtCCChgVoltH";
            this.txtCCChgVoltH.Size = new System.Drawing.Size(70, 23);
            this.txtCCChgVoltH.TabIndex = 5;
            this.txtCCChgVoltH.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgVoltH.TextEncode")));
            this.txtCCChgVoltH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // txtCCChgSec
            this.txtCCChgSec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCCChgSec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgSec.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgSec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCCChgSec.Location = new System.Drawing.Point(223, 8);
            this.txtCCChgSec.Max = 59D;
            this.txtCCChgSec.MaxLength = 2;
            this.txtCCChgSec.Min = 0D;
            this.txtCCChgSec.Name = "txtCCChgSec";
            this.txtCCChgSec.Size = new System.Drawing.Size(35, 23);
            this.txtCCChgSec.TabIndex = 3;
            this.txtCCChgSec.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgSec.TextEncode")));
            this.txtCCChgSec.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            // txtCCChgMin
            this.txtCCChgMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCCChgMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgMin.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCCChgMin.Location = new System.Drawing.Point(160, 8);
            this.txtCCChgMin.Max = 9999D;
            this.txtCCChgMin.MaxLength = 4;
            this.txtCCChgMin.Min = 0D;
            this.txtCCChgMin.Name = "txtCCChgMin";
            this.txtCCChgMin.Size = new System.Drawing.Size(35, 23);
            this.txtCCChgMin.TabIndex = 2;
            this.txtCCChgMin.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgMin.TextEncode")));
            this.txtCCChgMin.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            // lblCCChgSec
            this.lblCCChgSec.AutoSize = true;
            this.lblCCChgSec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgSec.Location = new System.Drawing.Point(260, 12);
            this.lblCCChgSec.Name = "lblCCChgSec";
            this.lblCCChgSec.Size = new System.Drawing.Size(13, 16);
            this.lblCCChgSec.TabIndex = 7;
            this.lblCCChgSec.Text = "s";
            // lblCCChgMin
            this.lblCCChgMin.AutoSize = true;
            this.lblCCChgMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgMin.Location = new System.Drawing.Point(198, 12);
            this.lblCCChgMin.Name = "lblCCChgMin";
            this.lblCCChgMin.Size = new System.Drawing.Size(25, 16);
            this.lblCCChgMin.TabIndex = 6;
            this.lblCCChgMin.Text = "min";

            // toolTip1
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;

            // dataGridViewLimitTextBoxColumn1
            this.dataGridViewLimitTextBoxColumn1.HeaderText = "电流下限";
            this.dataGridViewLimitTextBoxColumn1.Name = "dataGridViewLimitTextBoxColumn1";
            this.dataGridViewLimitTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewLimitTextBoxColumn1.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // dataGridViewLimitTextBoxColumn2
            this.dataGridViewLimitTextBoxColumn2.HeaderText = "电流上限";
            this.dataGridViewLimitTextBoxColumn2.Name = "dataGridViewLimitTextBoxColumn2";
            this.dataGridViewLimitTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewLimitTextBoxColumn2.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // dataGridViewLimitTextBoxColumn3
            this.dataGridViewLimitTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewLimitTextBoxColumn3.HeaderText = "阻抗值";
            this.dataGridViewLimitTextBoxColumn3.Name = "dataGridViewLimitTextBoxColumn3";
            this.dataGridViewLimitTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLimitTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewLimitTextBoxColumn3.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;

            // lblVoltJumpUnit2
            this.lblVoltJumpUnit2.AutoSize = true;
            this.lblVoltJumpUnit2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVoltJumpUnit2.Location = new System.Drawing.Point(559, 11);
            this.lblVoltJumpUnit2.Name = "lblVoltJumpUnit2";
            this.lblVoltJumpUnit2.Size = new System.Drawing.Size(19, 16);
            this.lblVoltJumpUnit2.TabIndex = 33;
            this.lblVoltJumpUnit2.Text = "mV";
            // txtVoltJump2
            this.txtVoltJump2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtVoltJump2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVoltJump2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtVoltJump2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtVoltJump2.Location = new System.Drawing.Point(481, 8);
            this.txtVoltJump2.MaxLength = 7;
            this.txtVoltJump2.Name = "txtVoltJump2";
            this.txtVoltJump2.Size = new System.Drawing.Size(70, 23);
            this.txtVoltJump2.TabIndex = 32;
            this.txtVoltJump2.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtVoltJump2.TextEncode")));
            this.txtVoltJump2.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.lblVoltJump2.AutoSize = true;
            this.lblVoltJump2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVoltJump2.Location = new System.Drawing.Point(332, 11);
            this.lblVoltJump2.Name = "lblVoltJump2";
            this.lblVoltJump2.Size = new System.Drawing.Size(87, 18);
            this.lblVoltJump2.TabIndex = 34;
            this.lblVoltJump2.Text = "电压跳动差值2";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(687, 540);
            this.Controls.Add(this.panelCCChg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TelletiaPrtCCChg";
            this.Text = "TelletiaPrtCChg";
            panelCCChg.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panelVoltInspect.ResumeLayout(false);
            panelVoltInspect.PerformLayout();
            groupPanel4.ResumeLayout(false);
            groupPanel4.PerformLayout();
            panelVoltJump.ResumeLayout(false);
            panelVoltJump.PerformLayout();
            groupPanelVoltJump.ResumeLayout(false);
            groupPanelVoltJump.PerformLayout();
            panelCycleIR.ResumeLayout(false);
            panelCycleIR.PerformLayout();
            groupPanelCycleIR.ResumeLayout(false);
            groupPanelCycleIR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewCycleIR).EndInit();
            panelDelay.ResumeLayout(false);
            panelDelay.PerformLayout();
            grpDelayProtection.ResumeLayout(false);
            grpDelayProtection.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            groupCCChgVoltPrtFloor.ResumeLayout(false);
            groupCCChgVoltPrtFloor.PerformLayout();
            groupPanelCurrSafe.ResumeLayout(false);
            groupPanelCurrSafe.PerformLayout();
            groupTempWorkRise.ResumeLayout(false);
            groupTempWorkRise.PerformLayout();
            groupPressWorkRise.ResumeLayout(false);
            groupPressWorkRise.PerformLayout();
            panelCCChgVoltDip1.ResumeLayout(false);
            panelCCChgVoltDip1.PerformLayout();
            groupCCChgVoltPrt.ResumeLayout(false);
            groupCCChgVoltPrt.PerformLayout();
            panelCCChgVoltDip2.ResumeLayout(false);
            panelCCChgVoltDip2.PerformLayout();
            groupPanel2.ResumeLayout(false);
            groupPanel2.PerformLayout();
            panelAdjacent.ResumeLayout(false);
            panelAdjacent.PerformLayout();
            groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewAdjacentVoltDrop).EndInit();
            panelChgVoltRise1.ResumeLayout(false);
            panelChgVoltRise1.PerformLayout();
            groupCCChgVoltRise.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewCCChgVoltRise).EndInit();
            panelChgVoltRise2.ResumeLayout(false);
            panelChgVoltRise2.PerformLayout();
            groupPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewCCChgVoltRise2).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupCCChgCurr.ResumeLayout(false);
            groupCCChgCurr.PerformLayout();
            groupCCChgVoltWave.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewCCChgVoltWave).EndInit();
            panelSetVolt.ResumeLayout(false);
            panelSetVolt.PerformLayout();
            grpMoreThanCCChgVolt.ResumeLayout(false);
            grpMoreThanCCChgVolt.PerformLayout();
            grpCCChgVolt.ResumeLayout(false);
            grpCCChgVolt.PerformLayout();
            panelCCChgVolt.ResumeLayout(false);
            groupCCChgVolt.ResumeLayout(false);
            groupCCChgVolt.PerformLayout();
            this.ResumeLayout(false);

        }   // end InitializeComponentPart4
    }
}
