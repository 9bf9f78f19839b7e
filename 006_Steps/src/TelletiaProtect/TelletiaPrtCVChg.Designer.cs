using System;
using CommonCtrl;
using System.Windows.Forms;

namespace Steps.TelletiaProtect
{
    partial class TelletiaPrtCVChg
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelletiaPrtCVChg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelCVChg = new DevComponents.DotNetBar.PanelEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelCurrJumpPrt = new System.Windows.Forms.Panel();
            this.lblCurrJumpPrt = new DevComponents.DotNetBar.LabelX();
            this.grpCurrJumpPrt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCurrJumpUnit = new DevComponents.DotNetBar.LabelX();
            this.lblCurrJump = new DevComponents.DotNetBar.LabelX();
            this.txtCurrJump = new CommonCtrl.LimitTextBox();
            this.lblCurrJumpEndCap = new DevComponents.DotNetBar.LabelX();
            this.lblCurrJumpStartCap = new DevComponents.DotNetBar.LabelX();
            this.lblCurrJumpEndCapUnit = new DevComponents.DotNetBar.LabelX();
            this.txtCurrJumpEndCap = new CommonCtrl.LimitTextBox();
            this.lblCurrJumpStartCapUnit = new DevComponents.DotNetBar.LabelX();
            this.txtCurrJumpStartCap = new CommonCtrl.LimitTextBox();
            this.panelCycleIR = new System.Windows.Forms.Panel();
            this.labCycleIR = new DevComponents.DotNetBar.LabelX();
            this.groupPanelCycleIR = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewCycleIR = new System.Windows.Forms.DataGridView();
            this.colCurrL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCurrH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colIR = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.lblDiffCurrUnit = new DevComponents.DotNetBar.LabelX();
            this.txtDiffCurr = new CommonCtrl.LimitTextBox();
            this.lblDiffCurr = new DevComponents.DotNetBar.LabelX();
            this.labAuxDiffVoltUnit = new DevComponents.DotNetBar.LabelX();
            this.txtAuxDiffVolt = new CommonCtrl.LimitTextBox();
            this.lblAuxDiffVolt = new DevComponents.DotNetBar.LabelX();
            this.lblMainAuxDiffVoltUnit = new DevComponents.DotNetBar.LabelX();
            this.txtMainAuxDiffVolt = new CommonCtrl.LimitTextBox();
            this.lblMainAuxDiffVolt = new DevComponents.DotNetBar.LabelX();
            this.labCycleIRUnit = new DevComponents.DotNetBar.LabelX();
            this.txtCycleIR = new CommonCtrl.LimitTextBox();
            this.lblCycleIRValue = new DevComponents.DotNetBar.LabelX();
            this.panelDelayProtection = new System.Windows.Forms.Panel();
            this.lblDelayProtection = new DevComponents.DotNetBar.LabelX();
            this.grpDelayProtection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbldelayMainAuxL = new DevComponents.DotNetBar.LabelX();
            this.txtdelayMainAux = new CommonCtrl.LimitTextBox();
            this.lbldelayMainAux = new DevComponents.DotNetBar.LabelX();
            this.checkBoxFirstStepEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbldelayStepL = new DevComponents.DotNetBar.LabelX();
            this.txtdelayStep = new CommonCtrl.LimitTextBox();
            this.lbldelayStep = new DevComponents.DotNetBar.LabelX();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCVChgCurrWave = new DevComponents.DotNetBar.LabelX();
            this.lblCVChgCurrPrt = new DevComponents.DotNetBar.LabelX();
            this.lblCVChgVoltPrt = new DevComponents.DotNetBar.LabelX();
            this.lblCurrSave = new DevComponents.DotNetBar.LabelX();
            this.groupCVChgVoltPrt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCVChgVoltPercent = new DevComponents.DotNetBar.LabelX();
            this.lblCVChgUnitVoltPercent = new DevComponents.DotNetBar.LabelX();
            this.lblCVChgVoltPrtAbs = new DevComponents.DotNetBar.LabelX();
            this.txtCVChgVoltPercent = new CommonCtrl.LimitTextBox();
            this.lblCVChgUnitVoltAbs = new DevComponents.DotNetBar.LabelX();
            this.txtCVChgVoltAbs = new CommonCtrl.LimitTextBox();
            this.groupPanelCurrSafe = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxCurrSave = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupCVChgCurrWave = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewCVChgCurrWave = new CommonCtrl.DataGridViewNF();
            this.colCVChgCurrWaveIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCVChgCurrWaveCapL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCVChgCurrWaveCapH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCVChgCurrWaveTime = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCVChgCurrWaveAbs = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCVChgCurrWaveErrCount = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCVChgCurrWaveFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCurrRise = new DevComponents.DotNetBar.LabelX();
            this.groupCVChgCurrPrt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCVChgCurrPer = new DevComponents.DotNetBar.LabelX();
            this.lblCVChgUnitCurrPer = new DevComponents.DotNetBar.LabelX();
            this.txtCVChgCurrPer = new CommonCtrl.LimitTextBox();
            this.lblCVChgCurrAbs = new DevComponents.DotNetBar.LabelX();
            this.lblCVChgUnitCurrAbs = new DevComponents.DotNetBar.LabelX();
            this.txtCVChgCurrAbs = new CommonCtrl.LimitTextBox();
            this.groupCurrRise = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewCurrRise = new CommonCtrl.DataGridViewNF();
            this.colCurrRiseIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrRiseL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCurrRiseH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCurrRiseTime = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCurrRiseOperator = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.colCurrRiseDV = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCurrRiseFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTempWorkRise = new DevComponents.DotNetBar.LabelX();
            this.lblPressWorkRise = new DevComponents.DotNetBar.LabelX();
            this.groupTempWorkRise = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblTempRise = new DevComponents.DotNetBar.LabelX();
            this.lblTempRiseUnit = new DevComponents.DotNetBar.LabelX();
            this.txtTempRise = new CommonCtrl.LimitTextBox();
            this.groupPressWorkRise = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblPressRise = new DevComponents.DotNetBar.LabelX();
            this.lblPressRiseUnit = new DevComponents.DotNetBar.LabelX();
            this.txtPressRise = new CommonCtrl.LimitTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelCurrRise = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelCVChg.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelCurrJumpPrt.SuspendLayout();
            this.grpCurrJumpPrt.SuspendLayout();
            this.panelCycleIR.SuspendLayout();
            this.groupPanelCycleIR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCycleIR)).BeginInit();
            this.panelDelayProtection.SuspendLayout();
            this.grpDelayProtection.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupCVChgVoltPrt.SuspendLayout();
            this.groupPanelCurrSafe.SuspendLayout();
            this.groupCVChgCurrWave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCVChgCurrWave)).BeginInit();
            this.groupCVChgCurrPrt.SuspendLayout();
            this.groupCurrRise.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCurrRise)).BeginInit();
            this.groupTempWorkRise.SuspendLayout();
            this.groupPressWorkRise.SuspendLayout();
            this.panelCurrRise.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCVChg
            // 
            this.panelCVChg.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelCVChg.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelCVChg.Controls.Add(this.panel1);
            this.panelCVChg.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelCVChg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCVChg.Location = new System.Drawing.Point(0, 0);
            this.panelCVChg.Name = "panelCVChg";
            this.panelCVChg.Size = new System.Drawing.Size(697, 540);
            // 
            // 
            // 
            this.panelCVChg.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelCVChg.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.panelCVChg.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.panelCVChg.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelCVChg.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelCVChg.Style.GradientAngle = 90;
            this.panelCVChg.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.panelCurrJumpPrt);
            this.panel1.Controls.Add(this.panelCycleIR);
            this.panel1.Controls.Add(this.panelDelayProtection);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panelCurrRise);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(684, 478);
            this.panel1.TabIndex = 81;
            // 
            // panelCurrJumpPrt
            // 
            this.panelCurrJumpPrt.Controls.Add(this.lblCurrJumpPrt);
            this.panelCurrJumpPrt.Controls.Add(this.grpCurrJumpPrt);
            this.panelCurrJumpPrt.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCurrJumpPrt.Location = new System.Drawing.Point(0, 476);
            this.panelCurrJumpPrt.Name = "panelCurrJumpPrt";
            this.panelCurrJumpPrt.Size = new System.Drawing.Size(667, 90);
            this.panelCurrJumpPrt.TabIndex = 82;
            // 
            // lblCurrJumpPrt
            // 
            this.lblCurrJumpPrt.AutoSize = true;
            this.lblCurrJumpPrt.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.lblCurrJumpPrt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrJumpPrt.Location = new System.Drawing.Point(21, 4);
            this.lblCurrJumpPrt.Name = "lblCurrJumpPrt";
            this.lblCurrJumpPrt.Size = new System.Drawing.Size(56, 18);
            this.lblCurrJumpPrt.TabIndex = 74;
            this.lblCurrJumpPrt.Text = "电流突升";
            // 
            // grpCurrJumpPrt
            // 
            this.grpCurrJumpPrt.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCurrJumpPrt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpCurrJumpPrt.Controls.Add(this.lblCurrJumpUnit);
            this.grpCurrJumpPrt.Controls.Add(this.lblCurrJump);
            this.grpCurrJumpPrt.Controls.Add(this.txtCurrJump);
            this.grpCurrJumpPrt.Controls.Add(this.lblCurrJumpEndCap);
            this.grpCurrJumpPrt.Controls.Add(this.lblCurrJumpStartCap);
            this.grpCurrJumpPrt.Controls.Add(this.lblCurrJumpEndCapUnit);
            this.grpCurrJumpPrt.Controls.Add(this.txtCurrJumpEndCap);
            this.grpCurrJumpPrt.Controls.Add(this.lblCurrJumpStartCapUnit);
            this.grpCurrJumpPrt.Controls.Add(this.txtCurrJumpStartCap);
            this.grpCurrJumpPrt.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpCurrJumpPrt.DrawTitleBox = false;
            this.grpCurrJumpPrt.Location = new System.Drawing.Point(7, 11);
            this.grpCurrJumpPrt.Name = "grpCurrJumpPrt";
            this.grpCurrJumpPrt.Size = new System.Drawing.Size(646, 70);
            // 
            // 
            // 
            this.grpCurrJumpPrt.Style.BackColor = System.Drawing.SystemColors.Control;
            this.grpCurrJumpPrt.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.grpCurrJumpPrt.Style.BackColorGradientAngle = 90;
            this.grpCurrJumpPrt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCurrJumpPrt.Style.BorderBottomWidth = 1;
            this.grpCurrJumpPrt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpCurrJumpPrt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCurrJumpPrt.Style.BorderLeftWidth = 1;
            this.grpCurrJumpPrt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCurrJumpPrt.Style.BorderRightWidth = 1;
            this.grpCurrJumpPrt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCurrJumpPrt.Style.BorderTopWidth = 1;
            this.grpCurrJumpPrt.Style.CornerDiameter = 4;
            this.grpCurrJumpPrt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCurrJumpPrt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpCurrJumpPrt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpCurrJumpPrt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpCurrJumpPrt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCurrJumpPrt.TabIndex = 73;
            // 
            // lblCurrJumpUnit
            // 
            this.lblCurrJumpUnit.AutoSize = true;
            // 
            // 
            // 
            this.lblCurrJumpUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrJumpUnit.Location = new System.Drawing.Point(248, 41);
            this.lblCurrJumpUnit.Name = "lblCurrJumpUnit";
            this.lblCurrJumpUnit.Size = new System.Drawing.Size(19, 16);
            this.lblCurrJumpUnit.TabIndex = 26;
            this.lblCurrJumpUnit.Text = "mA";
            // 
            // lblCurrJump
            // 
            // 
            // 
            // 
            this.lblCurrJump.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrJump.Location = new System.Drawing.Point(7, 37);
            this.lblCurrJump.Name = "lblCurrJump";
            this.lblCurrJump.Size = new System.Drawing.Size(153, 20);
            this.lblCurrJump.TabIndex = 25;
            this.lblCurrJump.Text = "突升电流";
            this.lblCurrJump.WordWrap = true;
            // 
            // txtCurrJump
            // 
            this.txtCurrJump.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCurrJump.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCurrJump.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCurrJump.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCurrJump.Location = new System.Drawing.Point(166, 35);
            this.txtCurrJump.Name = "txtCurrJump";
            this.txtCurrJump.Size = new System.Drawing.Size(70, 23);
            this.txtCurrJump.TabIndex = 23;
            this.txtCurrJump.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCurrJump.TextEncode")));
            this.txtCurrJump.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCurrJumpEndCap
            // 
            // 
            // 
            // 
            this.lblCurrJumpEndCap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrJumpEndCap.Location = new System.Drawing.Point(332, 11);
            this.lblCurrJumpEndCap.Name = "lblCurrJumpEndCap";
            this.lblCurrJumpEndCap.Size = new System.Drawing.Size(127, 21);
            this.lblCurrJumpEndCap.TabIndex = 22;
            this.lblCurrJumpEndCap.Text = "结束容量";
            this.lblCurrJumpEndCap.WordWrap = true;
            // 
            // lblCurrJumpStartCap
            // 
            // 
            // 
            // 
            this.lblCurrJumpStartCap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrJumpStartCap.Location = new System.Drawing.Point(7, 11);
            this.lblCurrJumpStartCap.Name = "lblCurrJumpStartCap";
            this.lblCurrJumpStartCap.Size = new System.Drawing.Size(153, 19);
            this.lblCurrJumpStartCap.TabIndex = 21;
            this.lblCurrJumpStartCap.Text = "开始容量";
            this.lblCurrJumpStartCap.WordWrap = true;
            // 
            // lblCurrJumpEndCapUnit
            // 
            this.lblCurrJumpEndCapUnit.AutoSize = true;
            // 
            // 
            // 
            this.lblCurrJumpEndCapUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrJumpEndCapUnit.Location = new System.Drawing.Point(546, 12);
            this.lblCurrJumpEndCapUnit.Name = "lblCurrJumpEndCapUnit";
            this.lblCurrJumpEndCapUnit.Size = new System.Drawing.Size(25, 16);
            this.lblCurrJumpEndCapUnit.TabIndex = 20;
            this.lblCurrJumpEndCapUnit.Text = "mAh";
            // 
            // txtCurrJumpEndCap
            // 
            this.txtCurrJumpEndCap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCurrJumpEndCap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCurrJumpEndCap.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCurrJumpEndCap.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCurrJumpEndCap.Location = new System.Drawing.Point(465, 9);
            this.txtCurrJumpEndCap.MaxLength = 7;
            this.txtCurrJumpEndCap.Min = 0D;
            this.txtCurrJumpEndCap.Name = "txtCurrJumpEndCap";
            this.txtCurrJumpEndCap.Size = new System.Drawing.Size(70, 23);
            this.txtCurrJumpEndCap.TabIndex = 8;
            this.txtCurrJumpEndCap.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCurrJumpEndCap.TextEncode")));
            this.txtCurrJumpEndCap.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCurrJumpStartCapUnit
            // 
            this.lblCurrJumpStartCapUnit.AutoSize = true;
            // 
            // 
            // 
            this.lblCurrJumpStartCapUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrJumpStartCapUnit.Location = new System.Drawing.Point(248, 12);
            this.lblCurrJumpStartCapUnit.Name = "lblCurrJumpStartCapUnit";
            this.lblCurrJumpStartCapUnit.Size = new System.Drawing.Size(25, 16);
            this.lblCurrJumpStartCapUnit.TabIndex = 17;
            this.lblCurrJumpStartCapUnit.Text = "mAh";
            // 
            // txtCurrJumpStartCap
            // 
            this.txtCurrJumpStartCap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCurrJumpStartCap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCurrJumpStartCap.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCurrJumpStartCap.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCurrJumpStartCap.Location = new System.Drawing.Point(166, 9);
            this.txtCurrJumpStartCap.MaxLength = 7;
            this.txtCurrJumpStartCap.Min = 0D;
            this.txtCurrJumpStartCap.Name = "txtCurrJumpStartCap";
            this.txtCurrJumpStartCap.Size = new System.Drawing.Size(70, 23);
            this.txtCurrJumpStartCap.TabIndex = 7;
            this.txtCurrJumpStartCap.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCurrJumpStartCap.TextEncode")));
            this.txtCurrJumpStartCap.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // panelCycleIR
            // 
            this.panelCycleIR.Controls.Add(this.labCycleIR);
            this.panelCycleIR.Controls.Add(this.groupPanelCycleIR);
            this.panelCycleIR.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCycleIR.Location = new System.Drawing.Point(0, 298);
            this.panelCycleIR.Name = "panelCycleIR";
            this.panelCycleIR.Size = new System.Drawing.Size(667, 178);
            this.panelCycleIR.TabIndex = 84;
            // 
            // labCycleIR
            // 
            this.labCycleIR.AutoSize = true;
            // 
            // 
            // 
            this.labCycleIR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCycleIR.Location = new System.Drawing.Point(21, 4);
            this.labCycleIR.Name = "labCycleIR";
            this.labCycleIR.Size = new System.Drawing.Size(56, 18);
            this.labCycleIR.TabIndex = 79;
            this.labCycleIR.Text = "回路阻抗";
            // 
            // groupPanelCycleIR
            // 
            this.groupPanelCycleIR.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelCycleIR.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelCycleIR.Controls.Add(this.dataGridViewCycleIR);
            this.groupPanelCycleIR.Controls.Add(this.lblDiffCurrUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtDiffCurr);
            this.groupPanelCycleIR.Controls.Add(this.lblDiffCurr);
            this.groupPanelCycleIR.Controls.Add(this.labAuxDiffVoltUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.lblAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.lblMainAuxDiffVoltUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtMainAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.lblMainAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.labCycleIRUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtCycleIR);
            this.groupPanelCycleIR.Controls.Add(this.lblCycleIRValue);
            this.groupPanelCycleIR.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelCycleIR.DrawTitleBox = false;
            this.groupPanelCycleIR.Location = new System.Drawing.Point(7, 11);
            this.groupPanelCycleIR.Name = "groupPanelCycleIR";
            this.groupPanelCycleIR.Size = new System.Drawing.Size(649, 158);
            // 
            // 
            // 
            this.groupPanelCycleIR.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupPanelCycleIR.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupPanelCycleIR.Style.BackColorGradientAngle = 90;
            this.groupPanelCycleIR.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCycleIR.Style.BorderBottomWidth = 1;
            this.groupPanelCycleIR.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelCycleIR.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCycleIR.Style.BorderLeftWidth = 1;
            this.groupPanelCycleIR.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCycleIR.Style.BorderRightWidth = 1;
            this.groupPanelCycleIR.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCycleIR.Style.BorderTopWidth = 1;
            this.groupPanelCycleIR.Style.CornerDiameter = 4;
            this.groupPanelCycleIR.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelCycleIR.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelCycleIR.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanelCycleIR.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanelCycleIR.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCycleIR.TabIndex = 78;
            // 
            // dataGridViewCycleIR
            // 
            this.dataGridViewCycleIR.AllowUserToAddRows = false;
            this.dataGridViewCycleIR.AllowUserToDeleteRows = false;
            this.dataGridViewCycleIR.AllowUserToResizeRows = false;
            this.dataGridViewCycleIR.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewCycleIR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCycleIR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCurrL,
            this.colCurrH,
            this.colIR});
            this.dataGridViewCycleIR.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewCycleIR.Location = new System.Drawing.Point(305, 4);
            this.dataGridViewCycleIR.Name = "dataGridViewCycleIR";
            this.dataGridViewCycleIR.RowHeadersVisible = false;
            this.dataGridViewCycleIR.RowTemplate.Height = 23;
            this.dataGridViewCycleIR.Size = new System.Drawing.Size(331, 145);
            this.dataGridViewCycleIR.TabIndex = 54;
            // 
            // colCurrL
            // 
            this.colCurrL.HeaderText = "电流下限";
            this.colCurrL.Name = "colCurrL";
            this.colCurrL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCurrL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // colCurrH
            // 
            this.colCurrH.HeaderText = "电流上限";
            this.colCurrH.Name = "colCurrH";
            this.colCurrH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCurrH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // colIR
            // 
            this.colIR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colIR.HeaderText = "阻抗值";
            this.colIR.Name = "colIR";
            this.colIR.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colIR.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblDiffCurrUnit
            // 
            this.lblDiffCurrUnit.AutoSize = true;
            // 
            // 
            // 
            this.lblDiffCurrUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiffCurrUnit.Location = new System.Drawing.Point(245, 101);
            this.lblDiffCurrUnit.Name = "lblDiffCurrUnit";
            this.lblDiffCurrUnit.Size = new System.Drawing.Size(19, 16);
            this.lblDiffCurrUnit.TabIndex = 36;
            this.lblDiffCurrUnit.Text = "mA";
            // 
            // txtDiffCurr
            // 
            this.txtDiffCurr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtDiffCurr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiffCurr.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtDiffCurr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtDiffCurr.Location = new System.Drawing.Point(167, 97);
            this.txtDiffCurr.MaxLength = 7;
            this.txtDiffCurr.Name = "txtDiffCurr";
            this.txtDiffCurr.Size = new System.Drawing.Size(70, 23);
            this.txtDiffCurr.TabIndex = 35;
            this.txtDiffCurr.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDiffCurr.TextEncode")));
            this.txtDiffCurr.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblDiffCurr
            // 
            this.lblDiffCurr.AutoSize = true;
            // 
            // 
            // 
            this.lblDiffCurr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiffCurr.Location = new System.Drawing.Point(18, 100);
            this.lblDiffCurr.Name = "lblDiffCurr";
            this.lblDiffCurr.Size = new System.Drawing.Size(44, 18);
            this.lblDiffCurr.TabIndex = 37;
            this.lblDiffCurr.Text = "电流差";
            // 
            // labAuxDiffVoltUnit
            // 
            this.labAuxDiffVoltUnit.AutoSize = true;
            // 
            // 
            // 
            this.labAuxDiffVoltUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labAuxDiffVoltUnit.Location = new System.Drawing.Point(245, 41);
            this.labAuxDiffVoltUnit.Name = "labAuxDiffVoltUnit";
            this.labAuxDiffVoltUnit.Size = new System.Drawing.Size(19, 16);
            this.labAuxDiffVoltUnit.TabIndex = 30;
            this.labAuxDiffVoltUnit.Text = "mV";
            // 
            // txtAuxDiffVolt
            // 
            this.txtAuxDiffVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtAuxDiffVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAuxDiffVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtAuxDiffVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtAuxDiffVolt.Location = new System.Drawing.Point(167, 38);
            this.txtAuxDiffVolt.MaxLength = 7;
            this.txtAuxDiffVolt.Name = "txtAuxDiffVolt";
            this.txtAuxDiffVolt.Size = new System.Drawing.Size(70, 23);
            this.txtAuxDiffVolt.TabIndex = 29;
            this.txtAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtAuxDiffVolt.TextEncode")));
            this.txtAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblAuxDiffVolt
            // 
            this.lblAuxDiffVolt.AutoSize = true;
            // 
            // 
            // 
            this.lblAuxDiffVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAuxDiffVolt.Location = new System.Drawing.Point(18, 41);
            this.lblAuxDiffVolt.Name = "lblAuxDiffVolt";
            this.lblAuxDiffVolt.Size = new System.Drawing.Size(68, 18);
            this.lblAuxDiffVolt.TabIndex = 31;
            this.lblAuxDiffVolt.Text = "辅助电压差";
            // 
            // lblMainAuxDiffVoltUnit
            // 
            this.lblMainAuxDiffVoltUnit.AutoSize = true;
            // 
            // 
            // 
            this.lblMainAuxDiffVoltUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainAuxDiffVoltUnit.Location = new System.Drawing.Point(245, 70);
            this.lblMainAuxDiffVoltUnit.Name = "lblMainAuxDiffVoltUnit";
            this.lblMainAuxDiffVoltUnit.Size = new System.Drawing.Size(19, 16);
            this.lblMainAuxDiffVoltUnit.TabIndex = 27;
            this.lblMainAuxDiffVoltUnit.Text = "mV";
            // 
            // txtMainAuxDiffVolt
            // 
            this.txtMainAuxDiffVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtMainAuxDiffVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMainAuxDiffVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtMainAuxDiffVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtMainAuxDiffVolt.Location = new System.Drawing.Point(167, 67);
            this.txtMainAuxDiffVolt.MaxLength = 7;
            this.txtMainAuxDiffVolt.Name = "txtMainAuxDiffVolt";
            this.txtMainAuxDiffVolt.Size = new System.Drawing.Size(70, 23);
            this.txtMainAuxDiffVolt.TabIndex = 26;
            this.txtMainAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtMainAuxDiffVolt.TextEncode")));
            this.txtMainAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblMainAuxDiffVolt
            // 
            this.lblMainAuxDiffVolt.AutoSize = true;
            // 
            // 
            // 
            this.lblMainAuxDiffVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainAuxDiffVolt.Location = new System.Drawing.Point(18, 70);
            this.lblMainAuxDiffVolt.Name = "lblMainAuxDiffVolt";
            this.lblMainAuxDiffVolt.Size = new System.Drawing.Size(44, 18);
            this.lblMainAuxDiffVolt.TabIndex = 28;
            this.lblMainAuxDiffVolt.Text = "主辅差";
            // 
            // labCycleIRUnit
            // 
            this.labCycleIRUnit.AutoSize = true;
            // 
            // 
            // 
            this.labCycleIRUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCycleIRUnit.Location = new System.Drawing.Point(245, 13);
            this.labCycleIRUnit.Name = "labCycleIRUnit";
            this.labCycleIRUnit.Size = new System.Drawing.Size(25, 16);
            this.labCycleIRUnit.TabIndex = 17;
            this.labCycleIRUnit.Text = "mΩ";
            // 
            // txtCycleIR
            // 
            this.txtCycleIR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCycleIR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCycleIR.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCycleIR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCycleIR.Location = new System.Drawing.Point(167, 9);
            this.txtCycleIR.MaxLength = 7;
            this.txtCycleIR.Name = "txtCycleIR";
            this.txtCycleIR.Size = new System.Drawing.Size(70, 23);
            this.txtCycleIR.TabIndex = 1;
            this.txtCycleIR.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCycleIR.TextEncode")));
            this.txtCycleIR.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCycleIRValue
            // 
            this.lblCycleIRValue.AutoSize = true;
            // 
            // 
            // 
            this.lblCycleIRValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCycleIRValue.Location = new System.Drawing.Point(18, 12);
            this.lblCycleIRValue.Name = "lblCycleIRValue";
            this.lblCycleIRValue.Size = new System.Drawing.Size(44, 18);
            this.lblCycleIRValue.TabIndex = 25;
            this.lblCycleIRValue.Text = "阻抗值";
            // 
            // panelDelayProtection
            // 
            this.panelDelayProtection.Controls.Add(this.lblDelayProtection);
            this.panelDelayProtection.Controls.Add(this.grpDelayProtection);
            this.panelDelayProtection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDelayProtection.Location = new System.Drawing.Point(0, 216);
            this.panelDelayProtection.Name = "panelDelayProtection";
            this.panelDelayProtection.Size = new System.Drawing.Size(667, 82);
            this.panelDelayProtection.TabIndex = 83;
            // 
            // lblDelayProtection
            // 
            this.lblDelayProtection.AutoSize = true;
            // 
            // 
            // 
            this.lblDelayProtection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDelayProtection.Location = new System.Drawing.Point(21, 4);
            this.lblDelayProtection.Name = "lblDelayProtection";
            this.lblDelayProtection.Size = new System.Drawing.Size(56, 18);
            this.lblDelayProtection.TabIndex = 54;
            this.lblDelayProtection.Text = "延时保护";
            // 
            // grpDelayProtection
            // 
            this.grpDelayProtection.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpDelayProtection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpDelayProtection.Controls.Add(this.lbldelayMainAuxL);
            this.grpDelayProtection.Controls.Add(this.txtdelayMainAux);
            this.grpDelayProtection.Controls.Add(this.lbldelayMainAux);
            this.grpDelayProtection.Controls.Add(this.checkBoxFirstStepEnable);
            this.grpDelayProtection.Controls.Add(this.lbldelayStepL);
            this.grpDelayProtection.Controls.Add(this.txtdelayStep);
            this.grpDelayProtection.Controls.Add(this.lbldelayStep);
            this.grpDelayProtection.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpDelayProtection.DrawTitleBox = false;
            this.grpDelayProtection.Location = new System.Drawing.Point(7, 11);
            this.grpDelayProtection.Name = "grpDelayProtection";
            this.grpDelayProtection.Size = new System.Drawing.Size(649, 64);
            // 
            // 
            // 
            this.grpDelayProtection.Style.BackColor = System.Drawing.SystemColors.Control;
            this.grpDelayProtection.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.grpDelayProtection.Style.BackColorGradientAngle = 90;
            this.grpDelayProtection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDelayProtection.Style.BorderBottomWidth = 1;
            this.grpDelayProtection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpDelayProtection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDelayProtection.Style.BorderLeftWidth = 1;
            this.grpDelayProtection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDelayProtection.Style.BorderRightWidth = 1;
            this.grpDelayProtection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDelayProtection.Style.BorderTopWidth = 1;
            this.grpDelayProtection.Style.CornerDiameter = 4;
            this.grpDelayProtection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpDelayProtection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpDelayProtection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpDelayProtection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpDelayProtection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDelayProtection.TabIndex = 53;
            // 
            // lbldelayMainAuxL
            // 
            this.lbldelayMainAuxL.AutoSize = true;
            // 
            // 
            // 
            this.lbldelayMainAuxL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbldelayMainAuxL.Location = new System.Drawing.Point(546, 30);
            this.lbldelayMainAuxL.Name = "lbldelayMainAuxL";
            this.lbldelayMainAuxL.Size = new System.Drawing.Size(19, 16);
            this.lbldelayMainAuxL.TabIndex = 27;
            this.lbldelayMainAuxL.Text = "ms";
            // 
            // txtdelayMainAux
            // 
            this.txtdelayMainAux.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtdelayMainAux.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdelayMainAux.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtdelayMainAux.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtdelayMainAux.Location = new System.Drawing.Point(465, 28);
            this.txtdelayMainAux.MaxLength = 7;
            this.txtdelayMainAux.Name = "txtdelayMainAux";
            this.txtdelayMainAux.Size = new System.Drawing.Size(70, 23);
            this.txtdelayMainAux.TabIndex = 26;
            this.txtdelayMainAux.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtdelayMainAux.TextEncode")));
            this.txtdelayMainAux.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lbldelayMainAux
            // 
            this.lbldelayMainAux.AutoSize = true;
            // 
            // 
            // 
            this.lbldelayMainAux.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbldelayMainAux.Location = new System.Drawing.Point(332, 30);
            this.lbldelayMainAux.Name = "lbldelayMainAux";
            this.lbldelayMainAux.Size = new System.Drawing.Size(56, 18);
            this.lbldelayMainAux.TabIndex = 28;
            this.lbldelayMainAux.Text = "主辅延时";
            // 
            // checkBoxFirstStepEnable
            // 
            this.checkBoxFirstStepEnable.AutoSize = true;
            // 
            // 
            // 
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
            // 
            // 
            // 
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
            this.txtdelayStep.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lbldelayStep
            // 
            this.lbldelayStep.AutoSize = true;
            // 
            // 
            // 
            this.lbldelayStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbldelayStep.Location = new System.Drawing.Point(18, 33);
            this.lbldelayStep.Name = "lbldelayStep";
            this.lbldelayStep.Size = new System.Drawing.Size(56, 18);
            this.lbldelayStep.TabIndex = 25;
            this.lbldelayStep.Text = "工步延时";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.lblCVChgCurrWave);
            this.panel2.Controls.Add(this.lblCVChgVoltPrt);
            this.panel2.Controls.Add(this.groupCVChgVoltPrt);
            this.panel2.Controls.Add(this.groupCVChgCurrWave);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(667, 216);
            this.panel2.TabIndex = 47;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(590, 567);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 70;
            this.label1.Text = "    ";
            // 
            // lblCVChgCurrWave
            // 
            this.lblCVChgCurrWave.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgCurrWave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgCurrWave.Location = new System.Drawing.Point(16, 73);
            this.lblCVChgCurrWave.Name = "lblCVChgCurrWave";
            this.lblCVChgCurrWave.Size = new System.Drawing.Size(93, 18);
            this.lblCVChgCurrWave.TabIndex = 26;
            this.lblCVChgCurrWave.Text = "电流上升异常点";
            // 
            // lblCVChgCurrPrt
            // 
            this.lblCVChgCurrPrt.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgCurrPrt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgCurrPrt.Location = new System.Drawing.Point(21, 4);
            this.lblCVChgCurrPrt.Name = "lblCVChgCurrPrt";
            this.lblCVChgCurrPrt.Size = new System.Drawing.Size(56, 18);
            this.lblCVChgCurrPrt.TabIndex = 27;
            this.lblCVChgCurrPrt.Text = "电流突升";
            // 
            // lblCVChgVoltPrt
            // 
            this.lblCVChgVoltPrt.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgVoltPrt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgVoltPrt.Location = new System.Drawing.Point(16, 3);
            this.lblCVChgVoltPrt.Name = "lblCVChgVoltPrt";
            this.lblCVChgVoltPrt.Size = new System.Drawing.Size(105, 18);
            this.lblCVChgVoltPrt.TabIndex = 25;
            this.lblCVChgVoltPrt.Text = "电压超差保护(V7)";
            // 
            // lblCurrSave
            // 
            this.lblCurrSave.AutoSize = true;
            // 
            // 
            // 
            this.lblCurrSave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrSave.Location = new System.Drawing.Point(21, 110);
            this.lblCurrSave.Name = "lblCurrSave";
            this.lblCurrSave.Size = new System.Drawing.Size(278, 18);
            this.lblCurrSave.TabIndex = 46;
            this.lblCurrSave.Text = "异常电流保护(所有通道进入保护状态并执行断电)";
            // 
            // groupCVChgVoltPrt
            // 
            this.groupCVChgVoltPrt.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCVChgVoltPrt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCVChgVoltPrt.Controls.Add(this.lblCVChgVoltPercent);
            this.groupCVChgVoltPrt.Controls.Add(this.lblCVChgUnitVoltPercent);
            this.groupCVChgVoltPrt.Controls.Add(this.lblCVChgVoltPrtAbs);
            this.groupCVChgVoltPrt.Controls.Add(this.txtCVChgVoltPercent);
            this.groupCVChgVoltPrt.Controls.Add(this.lblCVChgUnitVoltAbs);
            this.groupCVChgVoltPrt.Controls.Add(this.txtCVChgVoltAbs);
            this.groupCVChgVoltPrt.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCVChgVoltPrt.DrawTitleBox = false;
            this.groupCVChgVoltPrt.Location = new System.Drawing.Point(5, 10);
            this.groupCVChgVoltPrt.Name = "groupCVChgVoltPrt";
            this.groupCVChgVoltPrt.Size = new System.Drawing.Size(649, 57);
            // 
            // 
            // 
            this.groupCVChgVoltPrt.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCVChgVoltPrt.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCVChgVoltPrt.Style.BackColorGradientAngle = 90;
            this.groupCVChgVoltPrt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgVoltPrt.Style.BorderBottomWidth = 1;
            this.groupCVChgVoltPrt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCVChgVoltPrt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgVoltPrt.Style.BorderLeftWidth = 1;
            this.groupCVChgVoltPrt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgVoltPrt.Style.BorderRightWidth = 1;
            this.groupCVChgVoltPrt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgVoltPrt.Style.BorderTopWidth = 1;
            this.groupCVChgVoltPrt.Style.CornerDiameter = 4;
            this.groupCVChgVoltPrt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCVChgVoltPrt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCVChgVoltPrt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupCVChgVoltPrt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupCVChgVoltPrt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCVChgVoltPrt.TabIndex = 11;
            // 
            // lblCVChgVoltPercent
            // 
            this.lblCVChgVoltPercent.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgVoltPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgVoltPercent.Location = new System.Drawing.Point(342, 17);
            this.lblCVChgVoltPercent.Name = "lblCVChgVoltPercent";
            this.lblCVChgVoltPercent.Size = new System.Drawing.Size(87, 18);
            this.lblCVChgVoltPercent.TabIndex = 24;
            this.lblCVChgVoltPercent.Text = "百分比设置 >=";
            // 
            // lblCVChgUnitVoltPercent
            // 
            this.lblCVChgUnitVoltPercent.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgUnitVoltPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgUnitVoltPercent.Location = new System.Drawing.Point(580, 17);
            this.lblCVChgUnitVoltPercent.Name = "lblCVChgUnitVoltPercent";
            this.lblCVChgUnitVoltPercent.Size = new System.Drawing.Size(13, 16);
            this.lblCVChgUnitVoltPercent.TabIndex = 20;
            this.lblCVChgUnitVoltPercent.Text = "%";
            // 
            // lblCVChgVoltPrtAbs
            // 
            this.lblCVChgVoltPrtAbs.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgVoltPrtAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgVoltPrtAbs.Location = new System.Drawing.Point(21, 17);
            this.lblCVChgVoltPrtAbs.Name = "lblCVChgVoltPrtAbs";
            this.lblCVChgVoltPrtAbs.Size = new System.Drawing.Size(99, 18);
            this.lblCVChgVoltPrtAbs.TabIndex = 23;
            this.lblCVChgVoltPrtAbs.Text = "绝对值设置 >= ";
            // 
            // txtCVChgVoltPercent
            // 
            this.txtCVChgVoltPercent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCVChgVoltPercent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCVChgVoltPercent.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCVChgVoltPercent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCVChgVoltPercent.Location = new System.Drawing.Point(502, 12);
            this.txtCVChgVoltPercent.Max = 100D;
            this.txtCVChgVoltPercent.Min = 0D;
            this.txtCVChgVoltPercent.Name = "txtCVChgVoltPercent";
            this.txtCVChgVoltPercent.Size = new System.Drawing.Size(70, 23);
            this.txtCVChgVoltPercent.TabIndex = 2;
            this.txtCVChgVoltPercent.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCVChgVoltPercent.TextEncode")));
            this.txtCVChgVoltPercent.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCVChgUnitVoltAbs
            // 
            this.lblCVChgUnitVoltAbs.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgUnitVoltAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgUnitVoltAbs.Location = new System.Drawing.Point(257, 17);
            this.lblCVChgUnitVoltAbs.Name = "lblCVChgUnitVoltAbs";
            this.lblCVChgUnitVoltAbs.Size = new System.Drawing.Size(19, 16);
            this.lblCVChgUnitVoltAbs.TabIndex = 17;
            this.lblCVChgUnitVoltAbs.Text = "mV";
            // 
            // txtCVChgVoltAbs
            // 
            this.txtCVChgVoltAbs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCVChgVoltAbs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCVChgVoltAbs.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCVChgVoltAbs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCVChgVoltAbs.Location = new System.Drawing.Point(180, 14);
            this.txtCVChgVoltAbs.MaxLength = 7;
            this.txtCVChgVoltAbs.Name = "txtCVChgVoltAbs";
            this.txtCVChgVoltAbs.Size = new System.Drawing.Size(70, 23);
            this.txtCVChgVoltAbs.TabIndex = 1;
            this.txtCVChgVoltAbs.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCVChgVoltAbs.TextEncode")));
            this.txtCVChgVoltAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // groupPanelCurrSafe
            // 
            this.groupPanelCurrSafe.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelCurrSafe.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelCurrSafe.Controls.Add(this.checkBoxCurrSave);
            this.groupPanelCurrSafe.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelCurrSafe.DrawTitleBox = false;
            this.groupPanelCurrSafe.Location = new System.Drawing.Point(7, 118);
            this.groupPanelCurrSafe.Name = "groupPanelCurrSafe";
            this.groupPanelCurrSafe.Size = new System.Drawing.Size(649, 37);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanelCurrSafe.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanelCurrSafe.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCurrSafe.TabIndex = 45;
            // 
            // checkBoxCurrSave
            // 
            this.checkBoxCurrSave.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxCurrSave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxCurrSave.Location = new System.Drawing.Point(21, 10);
            this.checkBoxCurrSave.Name = "checkBoxCurrSave";
            this.checkBoxCurrSave.Size = new System.Drawing.Size(101, 18);
            this.checkBoxCurrSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxCurrSave.TabIndex = 21;
            this.checkBoxCurrSave.Text = "电流为负数时";
            // 
            // groupCVChgCurrWave
            // 
            this.groupCVChgCurrWave.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCVChgCurrWave.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCVChgCurrWave.Controls.Add(this.dataGridViewCVChgCurrWave);
            this.groupCVChgCurrWave.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCVChgCurrWave.DrawTitleBox = false;
            this.groupCVChgCurrWave.Location = new System.Drawing.Point(5, 81);
            this.groupCVChgCurrWave.Name = "groupCVChgCurrWave";
            this.groupCVChgCurrWave.Size = new System.Drawing.Size(648, 127);
            // 
            // 
            // 
            this.groupCVChgCurrWave.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCVChgCurrWave.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCVChgCurrWave.Style.BackColorGradientAngle = 90;
            this.groupCVChgCurrWave.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrWave.Style.BorderBottomWidth = 1;
            this.groupCVChgCurrWave.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCVChgCurrWave.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrWave.Style.BorderLeftWidth = 1;
            this.groupCVChgCurrWave.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrWave.Style.BorderRightWidth = 1;
            this.groupCVChgCurrWave.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrWave.Style.BorderTopWidth = 1;
            this.groupCVChgCurrWave.Style.CornerDiameter = 4;
            this.groupCVChgCurrWave.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCVChgCurrWave.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCVChgCurrWave.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupCVChgCurrWave.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupCVChgCurrWave.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCVChgCurrWave.TabIndex = 12;
            // 
            // dataGridViewCVChgCurrWave
            // 
            this.dataGridViewCVChgCurrWave.AllowUserToAddRows = false;
            this.dataGridViewCVChgCurrWave.AllowUserToResizeRows = false;
            this.dataGridViewCVChgCurrWave.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewCVChgCurrWave.bIntervalColor = false;
            this.dataGridViewCVChgCurrWave.bNeedDisableGray = false;
            this.dataGridViewCVChgCurrWave.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCVChgCurrWave.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCVChgCurrWave.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCVChgCurrWave.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCVChgCurrWave.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCVChgCurrWaveIndex,
            this.colCVChgCurrWaveCapL,
            this.colCVChgCurrWaveCapH,
            this.colCVChgCurrWaveTime,
            this.colCVChgCurrWaveAbs,
            this.colCVChgCurrWaveErrCount,
            this.colCVChgCurrWaveFill});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCVChgCurrWave.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewCVChgCurrWave.EnableHeadersVisualStyles = false;
            this.dataGridViewCVChgCurrWave.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewCVChgCurrWave.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewCVChgCurrWave.Location = new System.Drawing.Point(5, 19);
            this.dataGridViewCVChgCurrWave.Name = "dataGridViewCVChgCurrWave";
            this.dataGridViewCVChgCurrWave.ReDrawHead = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCVChgCurrWave.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewCVChgCurrWave.RowHeadersVisible = false;
            this.dataGridViewCVChgCurrWave.RowTemplate.Height = 23;
            this.dataGridViewCVChgCurrWave.Size = new System.Drawing.Size(634, 93);
            this.dataGridViewCVChgCurrWave.TabIndex = 1;
            this.dataGridViewCVChgCurrWave.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewCVChgCurrWave_CellValidating);
            // 
            // colCVChgCurrWaveIndex
            // 
            this.colCVChgCurrWaveIndex.HeaderText = "段号";
            this.colCVChgCurrWaveIndex.Name = "colCVChgCurrWaveIndex";
            this.colCVChgCurrWaveIndex.ReadOnly = true;
            this.colCVChgCurrWaveIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCVChgCurrWaveIndex.Width = 85;
            // 
            // colCVChgCurrWaveCapL
            // 
            this.colCVChgCurrWaveCapL.HeaderText = "容量下限(mAh)";
            this.colCVChgCurrWaveCapL.Max = 9999999D;
            this.colCVChgCurrWaveCapL.Name = "colCVChgCurrWaveCapL";
            this.colCVChgCurrWaveCapL.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCVChgCurrWaveCapL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCVChgCurrWaveCapL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colCVChgCurrWaveCapL.Width = 95;
            // 
            // colCVChgCurrWaveCapH
            // 
            this.colCVChgCurrWaveCapH.HeaderText = "容量上限(mAh)";
            this.colCVChgCurrWaveCapH.Max = 9999999D;
            this.colCVChgCurrWaveCapH.Name = "colCVChgCurrWaveCapH";
            this.colCVChgCurrWaveCapH.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCVChgCurrWaveCapH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCVChgCurrWaveCapH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colCVChgCurrWaveCapH.Width = 95;
            // 
            // colCVChgCurrWaveTime
            // 
            this.colCVChgCurrWaveTime.HeaderText = "时间间隔";
            this.colCVChgCurrWaveTime.Max = 9999999D;
            this.colCVChgCurrWaveTime.Name = "colCVChgCurrWaveTime";
            this.colCVChgCurrWaveTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCVChgCurrWaveTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCVChgCurrWaveTime.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            this.colCVChgCurrWaveTime.Width = 120;
            // 
            // colCVChgCurrWaveAbs
            // 
            this.colCVChgCurrWaveAbs.HeaderText = "绝对值(mA)";
            this.colCVChgCurrWaveAbs.Max = 9999999D;
            this.colCVChgCurrWaveAbs.Name = "colCVChgCurrWaveAbs";
            this.colCVChgCurrWaveAbs.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCVChgCurrWaveAbs.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCVChgCurrWaveAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // colCVChgCurrWaveErrCount
            // 
            this.colCVChgCurrWaveErrCount.HeaderText = "异常点个数";
            this.colCVChgCurrWaveErrCount.Max = 10D;
            this.colCVChgCurrWaveErrCount.Name = "colCVChgCurrWaveErrCount";
            this.colCVChgCurrWaveErrCount.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCVChgCurrWaveErrCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCVChgCurrWaveErrCount.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            this.colCVChgCurrWaveErrCount.Width = 120;
            // 
            // colCVChgCurrWaveFill
            // 
            this.colCVChgCurrWaveFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCVChgCurrWaveFill.HeaderText = "";
            this.colCVChgCurrWaveFill.Name = "colCVChgCurrWaveFill";
            this.colCVChgCurrWaveFill.ReadOnly = true;
            this.colCVChgCurrWaveFill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblCurrRise
            // 
            this.lblCurrRise.AutoSize = true;
            this.lblCurrRise.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.lblCurrRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrRise.Location = new System.Drawing.Point(21, 4);
            this.lblCurrRise.Name = "lblCurrRise";
            this.lblCurrRise.Size = new System.Drawing.Size(81, 18);
            this.lblCurrRise.TabIndex = 44;
            this.lblCurrRise.Text = "电流上升速率";
            // 
            // groupCVChgCurrPrt
            // 
            this.groupCVChgCurrPrt.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCVChgCurrPrt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCVChgCurrPrt.Controls.Add(this.lblCVChgCurrPer);
            this.groupCVChgCurrPrt.Controls.Add(this.lblCVChgUnitCurrPer);
            this.groupCVChgCurrPrt.Controls.Add(this.txtCVChgCurrPer);
            this.groupCVChgCurrPrt.Controls.Add(this.lblCVChgCurrAbs);
            this.groupCVChgCurrPrt.Controls.Add(this.lblCVChgUnitCurrAbs);
            this.groupCVChgCurrPrt.Controls.Add(this.txtCVChgCurrAbs);
            this.groupCVChgCurrPrt.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCVChgCurrPrt.DrawTitleBox = false;
            this.groupCVChgCurrPrt.Location = new System.Drawing.Point(7, 11);
            this.groupCVChgCurrPrt.Name = "groupCVChgCurrPrt";
            this.groupCVChgCurrPrt.Size = new System.Drawing.Size(648, 37);
            // 
            // 
            // 
            this.groupCVChgCurrPrt.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCVChgCurrPrt.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCVChgCurrPrt.Style.BackColorGradientAngle = 90;
            this.groupCVChgCurrPrt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrPrt.Style.BorderBottomWidth = 1;
            this.groupCVChgCurrPrt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCVChgCurrPrt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrPrt.Style.BorderLeftWidth = 1;
            this.groupCVChgCurrPrt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrPrt.Style.BorderRightWidth = 1;
            this.groupCVChgCurrPrt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrPrt.Style.BorderTopWidth = 1;
            this.groupCVChgCurrPrt.Style.CornerDiameter = 4;
            this.groupCVChgCurrPrt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCVChgCurrPrt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCVChgCurrPrt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupCVChgCurrPrt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupCVChgCurrPrt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCVChgCurrPrt.TabIndex = 14;
            // 
            // lblCVChgCurrPer
            // 
            this.lblCVChgCurrPer.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgCurrPer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgCurrPer.Location = new System.Drawing.Point(343, 6);
            this.lblCVChgCurrPer.Name = "lblCVChgCurrPer";
            this.lblCVChgCurrPer.Size = new System.Drawing.Size(74, 18);
            this.lblCVChgCurrPer.TabIndex = 27;
            this.lblCVChgCurrPer.Text = "百分比 >= ";
            // 
            // lblCVChgUnitCurrPer
            // 
            this.lblCVChgUnitCurrPer.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgUnitCurrPer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgUnitCurrPer.Location = new System.Drawing.Point(579, 6);
            this.lblCVChgUnitCurrPer.Name = "lblCVChgUnitCurrPer";
            this.lblCVChgUnitCurrPer.Size = new System.Drawing.Size(13, 16);
            this.lblCVChgUnitCurrPer.TabIndex = 26;
            this.lblCVChgUnitCurrPer.Text = "%";
            // 
            // txtCVChgCurrPer
            // 
            this.txtCVChgCurrPer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCVChgCurrPer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCVChgCurrPer.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCVChgCurrPer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCVChgCurrPer.Location = new System.Drawing.Point(502, 2);
            this.txtCVChgCurrPer.MaxLength = 7;
            this.txtCVChgCurrPer.Name = "txtCVChgCurrPer";
            this.txtCVChgCurrPer.Size = new System.Drawing.Size(70, 23);
            this.txtCVChgCurrPer.TabIndex = 25;
            this.txtCVChgCurrPer.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCVChgCurrPer.TextEncode")));
            this.txtCVChgCurrPer.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCVChgCurrAbs
            // 
            this.lblCVChgCurrAbs.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgCurrAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgCurrAbs.Location = new System.Drawing.Point(21, 9);
            this.lblCVChgCurrAbs.Name = "lblCVChgCurrAbs";
            this.lblCVChgCurrAbs.Size = new System.Drawing.Size(74, 18);
            this.lblCVChgCurrAbs.TabIndex = 24;
            this.lblCVChgCurrAbs.Text = "绝对值 >= ";
            // 
            // lblCVChgUnitCurrAbs
            // 
            this.lblCVChgUnitCurrAbs.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgUnitCurrAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgUnitCurrAbs.Location = new System.Drawing.Point(257, 9);
            this.lblCVChgUnitCurrAbs.Name = "lblCVChgUnitCurrAbs";
            this.lblCVChgUnitCurrAbs.Size = new System.Drawing.Size(19, 16);
            this.lblCVChgUnitCurrAbs.TabIndex = 17;
            this.lblCVChgUnitCurrAbs.Text = "mA";
            // 
            // txtCVChgCurrAbs
            // 
            this.txtCVChgCurrAbs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCVChgCurrAbs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCVChgCurrAbs.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCVChgCurrAbs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCVChgCurrAbs.Location = new System.Drawing.Point(180, 5);
            this.txtCVChgCurrAbs.MaxLength = 7;
            this.txtCVChgCurrAbs.Name = "txtCVChgCurrAbs";
            this.txtCVChgCurrAbs.Size = new System.Drawing.Size(70, 23);
            this.txtCVChgCurrAbs.TabIndex = 4;
            this.txtCVChgCurrAbs.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCVChgCurrAbs.TextEncode")));
            this.txtCVChgCurrAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // groupCurrRise
            // 
            this.groupCurrRise.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCurrRise.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCurrRise.Controls.Add(this.dataGridViewCurrRise);
            this.groupCurrRise.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCurrRise.DrawTitleBox = false;
            this.groupCurrRise.Location = new System.Drawing.Point(7, 11);
            this.groupCurrRise.Name = "groupCurrRise";
            this.groupCurrRise.Size = new System.Drawing.Size(649, 119);
            // 
            // 
            // 
            this.groupCurrRise.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCurrRise.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCurrRise.Style.BackColorGradientAngle = 90;
            this.groupCurrRise.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCurrRise.Style.BorderBottomWidth = 1;
            this.groupCurrRise.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCurrRise.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCurrRise.Style.BorderLeftWidth = 1;
            this.groupCurrRise.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCurrRise.Style.BorderRightWidth = 1;
            this.groupCurrRise.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCurrRise.Style.BorderTopWidth = 1;
            this.groupCurrRise.Style.CornerDiameter = 4;
            this.groupCurrRise.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCurrRise.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCurrRise.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupCurrRise.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupCurrRise.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCurrRise.TabIndex = 43;
            // 
            // dataGridViewCurrRise
            // 
            this.dataGridViewCurrRise.AllowUserToAddRows = false;
            this.dataGridViewCurrRise.AllowUserToResizeRows = false;
            this.dataGridViewCurrRise.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewCurrRise.bIntervalColor = false;
            this.dataGridViewCurrRise.bNeedDisableGray = false;
            this.dataGridViewCurrRise.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCurrRise.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCurrRise.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewCurrRise.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCurrRise.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCurrRiseIndex,
            this.colCurrRiseL,
            this.colCurrRiseH,
            this.colCurrRiseTime,
            this.colCurrRiseOperator,
            this.colCurrRiseDV,
            this.colCurrRiseFill});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCurrRise.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewCurrRise.EnableHeadersVisualStyles = false;
            this.dataGridViewCurrRise.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewCurrRise.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewCurrRise.Location = new System.Drawing.Point(7, 12);
            this.dataGridViewCurrRise.Name = "dataGridViewCurrRise";
            this.dataGridViewCurrRise.ReDrawHead = false;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCurrRise.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewCurrRise.RowHeadersVisible = false;
            this.dataGridViewCurrRise.RowTemplate.Height = 23;
            this.dataGridViewCurrRise.Size = new System.Drawing.Size(633, 93);
            this.dataGridViewCurrRise.TabIndex = 0;
            // 
            // colCurrRiseIndex
            // 
            this.colCurrRiseIndex.HeaderText = "段号";
            this.colCurrRiseIndex.Name = "colCurrRiseIndex";
            this.colCurrRiseIndex.ReadOnly = true;
            this.colCurrRiseIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCurrRiseIndex.Width = 85;
            // 
            // colCurrRiseL
            // 
            this.colCurrRiseL.HeaderText = "电流下限(mA)";
            this.colCurrRiseL.Max = 9999999D;
            this.colCurrRiseL.Min = -9999999D;
            this.colCurrRiseL.Name = "colCurrRiseL";
            this.colCurrRiseL.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCurrRiseL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCurrRiseL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colCurrRiseL.Width = 95;
            // 
            // colCurrRiseH
            // 
            this.colCurrRiseH.HeaderText = "电流上限(mA)";
            this.colCurrRiseH.Max = 9999999D;
            this.colCurrRiseH.Min = -9999999D;
            this.colCurrRiseH.Name = "colCurrRiseH";
            this.colCurrRiseH.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCurrRiseH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCurrRiseH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colCurrRiseH.Width = 95;
            // 
            // colCurrRiseTime
            // 
            this.colCurrRiseTime.HeaderText = "时间间隔(ms)";
            this.colCurrRiseTime.Max = 9999999D;
            this.colCurrRiseTime.Name = "colCurrRiseTime";
            this.colCurrRiseTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCurrRiseTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCurrRiseTime.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            this.colCurrRiseTime.Width = 120;
            // 
            // colCurrRiseOperator
            // 
            this.colCurrRiseOperator.DropDownHeight = 106;
            this.colCurrRiseOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colCurrRiseOperator.DropDownWidth = 121;
            this.colCurrRiseOperator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colCurrRiseOperator.HeaderText = "<=或>=";
            this.colCurrRiseOperator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.colCurrRiseOperator.IntegralHeight = false;
            this.colCurrRiseOperator.ItemHeight = 16;
            this.colCurrRiseOperator.Items.AddRange(new object[] {
            " ",
            ">=",
            "<="});
            this.colCurrRiseOperator.Name = "colCurrRiseOperator";
            this.colCurrRiseOperator.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCurrRiseOperator.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.colCurrRiseOperator.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCurrRiseDV
            // 
            this.colCurrRiseDV.HeaderText = "△I(mA)";
            this.colCurrRiseDV.Max = 9999999D;
            this.colCurrRiseDV.Name = "colCurrRiseDV";
            this.colCurrRiseDV.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCurrRiseDV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCurrRiseDV.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colCurrRiseDV.Width = 120;
            // 
            // colCurrRiseFill
            // 
            this.colCurrRiseFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCurrRiseFill.HeaderText = "";
            this.colCurrRiseFill.Name = "colCurrRiseFill";
            this.colCurrRiseFill.ReadOnly = true;
            this.colCurrRiseFill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblTempWorkRise
            // 
            this.lblTempWorkRise.AutoSize = true;
            // 
            // 
            // 
            this.lblTempWorkRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTempWorkRise.Location = new System.Drawing.Point(21, 56);
            this.lblTempWorkRise.Name = "lblTempWorkRise";
            this.lblTempWorkRise.Size = new System.Drawing.Size(105, 18);
            this.lblTempWorkRise.TabIndex = 42;
            this.lblTempWorkRise.Text = "温度忙时突升(T4)";
            // 
            // lblPressWorkRise
            // 
            this.lblPressWorkRise.AutoSize = true;
            // 
            // 
            // 
            this.lblPressWorkRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPressWorkRise.Location = new System.Drawing.Point(348, 56);
            this.lblPressWorkRise.Name = "lblPressWorkRise";
            this.lblPressWorkRise.Size = new System.Drawing.Size(105, 18);
            this.lblPressWorkRise.TabIndex = 41;
            this.lblPressWorkRise.Text = "气压忙时突升(P2)";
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
            this.groupTempWorkRise.Location = new System.Drawing.Point(7, 65);
            this.groupTempWorkRise.Name = "groupTempWorkRise";
            this.groupTempWorkRise.Size = new System.Drawing.Size(322, 37);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupTempWorkRise.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupTempWorkRise.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupTempWorkRise.TabIndex = 39;
            // 
            // lblTempRise
            // 
            this.lblTempRise.AutoSize = true;
            // 
            // 
            // 
            this.lblTempRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTempRise.Location = new System.Drawing.Point(21, 9);
            this.lblTempRise.Name = "lblTempRise";
            this.lblTempRise.Size = new System.Drawing.Size(87, 18);
            this.lblTempRise.TabIndex = 23;
            this.lblTempRise.Text = "温度突升 >= ";
            // 
            // lblTempRiseUnit
            // 
            this.lblTempRiseUnit.AutoSize = true;
            // 
            // 
            // 
            this.lblTempRiseUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTempRiseUnit.Location = new System.Drawing.Point(257, 11);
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
            this.txtTempRise.Location = new System.Drawing.Point(180, 6);
            this.txtTempRise.MaxLength = 7;
            this.txtTempRise.Name = "txtTempRise";
            this.txtTempRise.Size = new System.Drawing.Size(70, 23);
            this.txtTempRise.TabIndex = 10;
            this.txtTempRise.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempRise.TextEncode")));
            this.txtTempRise.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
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
            this.groupPressWorkRise.Location = new System.Drawing.Point(334, 65);
            this.groupPressWorkRise.Name = "groupPressWorkRise";
            this.groupPressWorkRise.Size = new System.Drawing.Size(321, 37);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPressWorkRise.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPressWorkRise.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPressWorkRise.TabIndex = 40;
            // 
            // lblPressRise
            // 
            this.lblPressRise.AutoSize = true;
            // 
            // 
            // 
            this.lblPressRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPressRise.Location = new System.Drawing.Point(13, 9);
            this.lblPressRise.Name = "lblPressRise";
            this.lblPressRise.Size = new System.Drawing.Size(99, 18);
            this.lblPressRise.TabIndex = 24;
            this.lblPressRise.Text = "真空值突升 >= ";
            // 
            // lblPressRiseUnit
            // 
            this.lblPressRiseUnit.AutoSize = true;
            // 
            // 
            // 
            this.lblPressRiseUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPressRiseUnit.Location = new System.Drawing.Point(252, 11);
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
            this.txtPressRise.Location = new System.Drawing.Point(174, 6);
            this.txtPressRise.MaxLength = 7;
            this.txtPressRise.Name = "txtPressRise";
            this.txtPressRise.Size = new System.Drawing.Size(70, 23);
            this.txtPressRise.TabIndex = 11;
            this.txtPressRise.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPressRise.TextEncode")));
            this.txtPressRise.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // panelCurrRise
            // 
            this.panelCurrRise.Controls.Add(this.lblCurrRise);
            this.panelCurrRise.Controls.Add(this.groupCurrRise);
            this.panelCurrRise.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCurrRise.Location = new System.Drawing.Point(0, 566);
            this.panelCurrRise.Name = "panelCurrRise";
            this.panelCurrRise.Size = new System.Drawing.Size(667, 139);
            this.panelCurrRise.TabIndex = 83;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblCurrSave);
            this.panel3.Controls.Add(this.groupPanelCurrSafe);
            this.panel3.Controls.Add(this.lblPressWorkRise);
            this.panel3.Controls.Add(this.groupPressWorkRise);
            this.panel3.Controls.Add(this.lblTempWorkRise);
            this.panel3.Controls.Add(this.groupTempWorkRise);
            this.panel3.Controls.Add(this.lblCVChgCurrPrt);
            this.panel3.Controls.Add(this.groupCVChgCurrPrt);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 705);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(667, 165);
            this.panel3.TabIndex = 84;
            // 
            // TelletiaPrtCVChg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 540);
            this.Controls.Add(this.panelCVChg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TelletiaPrtCVChg";
            this.Text = "TelletiaPrtCVChg";
            this.panelCVChg.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelCurrJumpPrt.ResumeLayout(false);
            this.panelCurrJumpPrt.PerformLayout();
            this.grpCurrJumpPrt.ResumeLayout(false);
            this.grpCurrJumpPrt.PerformLayout();
            this.panelCycleIR.ResumeLayout(false);
            this.panelCycleIR.PerformLayout();
            this.groupPanelCycleIR.ResumeLayout(false);
            this.groupPanelCycleIR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCycleIR)).EndInit();
            this.panelDelayProtection.ResumeLayout(false);
            this.panelDelayProtection.PerformLayout();
            this.grpDelayProtection.ResumeLayout(false);
            this.grpDelayProtection.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupCVChgVoltPrt.ResumeLayout(false);
            this.groupCVChgVoltPrt.PerformLayout();
            this.groupPanelCurrSafe.ResumeLayout(false);
            this.groupPanelCurrSafe.PerformLayout();
            this.groupCVChgCurrWave.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCVChgCurrWave)).EndInit();
            this.groupCVChgCurrPrt.ResumeLayout(false);
            this.groupCVChgCurrPrt.PerformLayout();
            this.groupCurrRise.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCurrRise)).EndInit();
            this.groupTempWorkRise.ResumeLayout(false);
            this.groupTempWorkRise.PerformLayout();
            this.groupPressWorkRise.ResumeLayout(false);
            this.groupPressWorkRise.PerformLayout();
            this.panelCurrRise.ResumeLayout(false);
            this.panelCurrRise.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Variable

        private DevComponents.DotNetBar.PanelEx panelCVChg;
        private DevComponents.DotNetBar.Controls.GroupPanel groupCVChgVoltPrt;
        private DevComponents.DotNetBar.LabelX lblCVChgVoltPercent;
        private DevComponents.DotNetBar.LabelX lblCVChgUnitVoltPercent;
        private DevComponents.DotNetBar.LabelX lblCVChgVoltPrtAbs;
        private LimitTextBox txtCVChgVoltPercent;
        private DevComponents.DotNetBar.LabelX lblCVChgUnitVoltAbs;
        private LimitTextBox txtCVChgVoltAbs;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevComponents.DotNetBar.LabelX lblCVChgCurrPrt;
        private DevComponents.DotNetBar.LabelX lblCVChgCurrWave;
        private DevComponents.DotNetBar.LabelX lblCVChgVoltPrt;
        private DevComponents.DotNetBar.Controls.GroupPanel groupCVChgCurrPrt;
        private DevComponents.DotNetBar.LabelX lblCVChgCurrAbs;
        private DevComponents.DotNetBar.LabelX lblCVChgUnitCurrAbs;
        private LimitTextBox txtCVChgCurrAbs;
        private DevComponents.DotNetBar.Controls.GroupPanel groupCVChgCurrWave;
        private DataGridViewNF dataGridViewCVChgCurrWave;
        private DevComponents.DotNetBar.LabelX lblTempWorkRise;
        private DevComponents.DotNetBar.LabelX lblPressWorkRise;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPressWorkRise;
        private DevComponents.DotNetBar.LabelX lblPressRise;
        private DevComponents.DotNetBar.LabelX lblPressRiseUnit;
        private LimitTextBox txtPressRise;
        private DevComponents.DotNetBar.Controls.GroupPanel groupTempWorkRise;
        private DevComponents.DotNetBar.LabelX lblTempRise;
        private DevComponents.DotNetBar.LabelX lblTempRiseUnit;
        private LimitTextBox txtTempRise;
        private DevComponents.DotNetBar.LabelX lblCurrRise;
        private DevComponents.DotNetBar.Controls.GroupPanel groupCurrRise;
        private DataGridViewNF dataGridViewCurrRise;
        private DevComponents.DotNetBar.LabelX lblCurrSave;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelCurrSafe;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCurrSave;
        private DataGridViewTextBoxColumn colCurrRiseIndex;
        private DataGridViewLimitTextBoxColumn colCurrRiseL;
        private DataGridViewLimitTextBoxColumn colCurrRiseH;
        private DataGridViewLimitTextBoxColumn colCurrRiseTime;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn colCurrRiseOperator;
        private DataGridViewLimitTextBoxColumn colCurrRiseDV;
        private DataGridViewTextBoxColumn colCurrRiseFill;
        private DataGridViewTextBoxColumn colCVChgCurrWaveIndex;
        private DataGridViewLimitTextBoxColumn colCVChgCurrWaveCapL;
        private DataGridViewLimitTextBoxColumn colCVChgCurrWaveCapH;
        private DataGridViewLimitTextBoxColumn colCVChgCurrWaveTime;
        private DataGridViewLimitTextBoxColumn colCVChgCurrWaveAbs;
        private DataGridViewLimitTextBoxColumn colCVChgCurrWaveErrCount;
        private DataGridViewTextBoxColumn colCVChgCurrWaveFill;
        private DevComponents.DotNetBar.LabelX lblCVChgCurrPer;
        private DevComponents.DotNetBar.LabelX lblCVChgUnitCurrPer;
        private LimitTextBox txtCVChgCurrPer;
        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.LabelX lblDelayProtection;
        private DevComponents.DotNetBar.Controls.GroupPanel grpDelayProtection;
        private DevComponents.DotNetBar.LabelX lbldelayMainAuxL;
        private LimitTextBox txtdelayMainAux;
        private DevComponents.DotNetBar.LabelX lbldelayMainAux;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFirstStepEnable;
        private DevComponents.DotNetBar.LabelX lbldelayStepL;
        private LimitTextBox txtdelayStep;
        private DevComponents.DotNetBar.LabelX lbldelayStep;
        private Label label1;
        private DevComponents.DotNetBar.LabelX labCycleIR;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelCycleIR;
        private DevComponents.DotNetBar.LabelX labAuxDiffVoltUnit;
        private LimitTextBox txtAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblMainAuxDiffVoltUnit;
        private LimitTextBox txtMainAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblMainAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX labCycleIRUnit;
        private LimitTextBox txtCycleIR;
        private DevComponents.DotNetBar.LabelX lblCycleIRValue;
        private DevComponents.DotNetBar.LabelX lblDiffCurrUnit;
        private LimitTextBox txtDiffCurr;
        private DevComponents.DotNetBar.LabelX lblDiffCurr;
        private System.Windows.Forms.DataGridView dataGridViewCycleIR;
        private DataGridViewLimitTextBoxColumn colCurrL;
        private DataGridViewLimitTextBoxColumn colCurrH;
        private DataGridViewLimitTextBoxColumn colIR;
        private Panel panel1;
        private Panel panelCurrJumpPrt;
        private DevComponents.DotNetBar.LabelX lblCurrJumpPrt;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCurrJumpPrt;
        private DevComponents.DotNetBar.LabelX lblCurrJumpUnit;
        private DevComponents.DotNetBar.LabelX lblCurrJump;
        private LimitTextBox txtCurrJump;
        private DevComponents.DotNetBar.LabelX lblCurrJumpEndCap;
        private DevComponents.DotNetBar.LabelX lblCurrJumpStartCap;
        private DevComponents.DotNetBar.LabelX lblCurrJumpEndCapUnit;
        private LimitTextBox txtCurrJumpEndCap;
        private DevComponents.DotNetBar.LabelX lblCurrJumpStartCapUnit;
        private LimitTextBox txtCurrJumpStartCap;
        private Panel panelCycleIR;
        private Panel panelDelayProtection;
        private Panel panelCurrRise;
        private Panel panel3;


        #endregion
    }
}
