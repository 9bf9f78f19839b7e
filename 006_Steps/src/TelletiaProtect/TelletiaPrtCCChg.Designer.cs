namespace Steps.TelletiaProtect
{
    partial class TelletiaPrtCCChg
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelletiaPrtCCChg));
            this.panelCCChg = new DevComponents.DotNetBar.PanelEx();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelVoltInspect = new System.Windows.Forms.Panel();
            this.lblRestVoltInspect = new DevComponents.DotNetBar.LabelX();
            this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblVoltInspect = new DevComponents.DotNetBar.LabelX();
            this.lblUnitVoltInspect = new DevComponents.DotNetBar.LabelX();
            this.txtVoltInspect = new CommonCtrl.LimitTextBox();
            this.panelVoltJump = new System.Windows.Forms.Panel();
            this.lblVoltJumpTip = new DevComponents.DotNetBar.LabelX();
            this.groupPanelVoltJump = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblVoltJumpUnit = new DevComponents.DotNetBar.LabelX();
            this.txtVoltJump = new CommonCtrl.LimitTextBox();
            this.lblVoltJump = new DevComponents.DotNetBar.LabelX();
            this.panelCycleIR = new System.Windows.Forms.Panel();
            this.lblCycleIR = new DevComponents.DotNetBar.LabelX();
            this.groupPanelCycleIR = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewCycleIR = new System.Windows.Forms.DataGridView();
            this.colCurrL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCurrH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colIR = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.lblDiffCurrUnit = new DevComponents.DotNetBar.LabelX();
            this.txtDiffCurr = new CommonCtrl.LimitTextBox();
            this.lblDiffCurr = new DevComponents.DotNetBar.LabelX();
            this.lblAuxDiffVoltUnit = new DevComponents.DotNetBar.LabelX();
            this.txtAuxDiffVolt = new CommonCtrl.LimitTextBox();
            this.lblAuxDiffVolt = new DevComponents.DotNetBar.LabelX();
            this.lblMainAuxDiffVoltUnit = new DevComponents.DotNetBar.LabelX();
            this.txtMainAuxDiffVolt = new CommonCtrl.LimitTextBox();
            this.lblMainAuxDiffVolt = new DevComponents.DotNetBar.LabelX();
            this.lblCycleIRUnit = new DevComponents.DotNetBar.LabelX();
            this.txtCycleIR = new CommonCtrl.LimitTextBox();
            this.lblCycleIRValue = new DevComponents.DotNetBar.LabelX();
            this.panelDelay = new System.Windows.Forms.Panel();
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
            this.lblCCChgVoltPrtFloor = new DevComponents.DotNetBar.LabelX();
            this.groupCCChgVoltPrtFloor = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCCChgVoltAbsFloor = new DevComponents.DotNetBar.LabelX();
            this.checkBoxCCChgOpenBed = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblCCChgUnitVoltFLoor = new DevComponents.DotNetBar.LabelX();
            this.txtCCChgVoltPrtFloor = new CommonCtrl.LimitTextBox();
            this.lblCurrSave = new DevComponents.DotNetBar.LabelX();
            this.groupPanelCurrSafe = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxCurrSave = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblTempWorkRise = new DevComponents.DotNetBar.LabelX();
            this.groupTempWorkRise = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblTempRise = new DevComponents.DotNetBar.LabelX();
            this.lblTempRiseUnit = new DevComponents.DotNetBar.LabelX();
            this.txtTempRise = new CommonCtrl.LimitTextBox();
            this.lblPressWorkRise = new DevComponents.DotNetBar.LabelX();
            this.groupPressWorkRise = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblPressRise = new DevComponents.DotNetBar.LabelX();
            this.lblPressRiseUnit = new DevComponents.DotNetBar.LabelX();
            this.txtPressRise = new CommonCtrl.LimitTextBox();
            this.panelCCChgVoltDip1 = new System.Windows.Forms.Panel();
            this.lblCCChgVoltPrt = new DevComponents.DotNetBar.LabelX();
            this.groupCCChgVoltPrt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCCChgVoltPrtAbs = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgUnitVolt = new DevComponents.DotNetBar.LabelX();
            this.txtCCChgVoltPrt = new CommonCtrl.LimitTextBox();
            this.panelCCChgVoltDip2 = new System.Windows.Forms.Panel();
            this.lblCCChgVoltDip = new DevComponents.DotNetBar.LabelX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblEndCap = new DevComponents.DotNetBar.LabelX();
            this.lblStartCap = new DevComponents.DotNetBar.LabelX();
            this.lblEndCapUnit = new DevComponents.DotNetBar.LabelX();
            this.txtEndCap = new CommonCtrl.LimitTextBox();
            this.lblStartCapUnit = new DevComponents.DotNetBar.LabelX();
            this.txtStartCap = new CommonCtrl.LimitTextBox();
            this.lblDipVolt = new DevComponents.DotNetBar.LabelX();
            this.lblDipVoltUnit = new DevComponents.DotNetBar.LabelX();
            this.txtDipVolt = new CommonCtrl.LimitTextBox();
            this.panelAdjacent = new System.Windows.Forms.Panel();
            this.lblAdjacentVoltDrop = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewAdjacentVoltDrop = new CommonCtrl.DataGridViewNF();
            this.colAdjIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdjCapL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colAdjCapH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colAdjTime = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colAdjAbs = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colAdjErrCount = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelChgVoltRise1 = new System.Windows.Forms.Panel();
            this.lblCCChgVoltRise = new DevComponents.DotNetBar.LabelX();
            this.groupCCChgVoltRise = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewCCChgVoltRise = new CommonCtrl.DataGridViewNF();
            this.colCCChgVoltRiseIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCCChgVoltRiseL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltRiseH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltRiseTime = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltRiseOperator = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.colCCChgVoltRiseDV = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltRiseFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelChgVoltRise2 = new System.Windows.Forms.Panel();
            this.lblCCChgVoltRise2 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewCCChgVoltRise2 = new CommonCtrl.DataGridViewNF();
            this.colCCChgVoltRiseIndex2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCCChgStartCap2 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgEndCap2 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltRiseDV2 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltRiseFill2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCCChgCurr = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgVoltWave = new DevComponents.DotNetBar.LabelX();
            this.groupCCChgCurr = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblErrRange = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.txtErrRange = new CommonCtrl.LimitTextBox();
            this.lblErrCountValue = new DevComponents.DotNetBar.LabelX();
            this.txtErrCountValue = new CommonCtrl.LimitTextBox();
            this.lblCCChgCurrPercent = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgCurrAbs = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgUnitCurrPercent = new DevComponents.DotNetBar.LabelX();
            this.txtCCChgCurrPercent = new CommonCtrl.LimitTextBox();
            this.lblCCChgUnitCurrAbs = new DevComponents.DotNetBar.LabelX();
            this.txtCCChgCurrAbs = new CommonCtrl.LimitTextBox();
            this.groupCCChgVoltWave = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewCCChgVoltWave = new CommonCtrl.DataGridViewNF();
            this.colCCChgVoltWaveIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCCChgVoltWaveL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltWaveH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltWaveTime = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltWaveAbs = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltWaveErrCount = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltWaveFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelSetVolt = new System.Windows.Forms.Panel();
            this.lblMoreThanCCChgVolt = new DevComponents.DotNetBar.LabelX();
            this.grpMoreThanCCChgVolt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblMoreThanCCChgVoltH = new DevComponents.DotNetBar.LabelX();
            this.lblMoreThanCCChgTime = new DevComponents.DotNetBar.LabelX();
            this.lblMoreThanCCChgUnitVoltH = new DevComponents.DotNetBar.LabelX();
            this.txtMoreThanCCChgVoltH = new CommonCtrl.LimitTextBox();
            this.txtMoreThanCCChgSec = new CommonCtrl.LimitTextBox();
            this.txtMoreThanCCChgMin = new CommonCtrl.LimitTextBox();
            this.lblMoreThanCCChgSec = new DevComponents.DotNetBar.LabelX();
            this.lblMoreThanCCChgMin = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgVolt2 = new DevComponents.DotNetBar.LabelX();
            this.grpCCChgVolt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCCChgVoltL2 = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgTime2 = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgUnitVoltL2 = new DevComponents.DotNetBar.LabelX();
            this.txtCCChgVoltL2 = new CommonCtrl.LimitTextBox();
            this.txtCCChgSec2 = new CommonCtrl.LimitTextBox();
            this.txtCCChgMin2 = new CommonCtrl.LimitTextBox();
            this.lblCCChgSec2 = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgMin2 = new DevComponents.DotNetBar.LabelX();
            this.panelCCChgVolt = new System.Windows.Forms.Panel();
            this.lblCCChgVolt = new DevComponents.DotNetBar.LabelX();
            this.groupCCChgVolt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCCChgVoltL = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgVoltH = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgTime = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgUnitVoltL = new DevComponents.DotNetBar.LabelX();
            this.txtCCChgVoltL = new CommonCtrl.LimitTextBox();
            this.lblCCChgUnitVoltH = new DevComponents.DotNetBar.LabelX();
            this.txtCCChgVoltH = new CommonCtrl.LimitTextBox();
            this.txtCCChgSec = new CommonCtrl.LimitTextBox();
            this.txtCCChgMin = new CommonCtrl.LimitTextBox();
            this.lblCCChgSec = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgMin = new DevComponents.DotNetBar.LabelX();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewLimitTextBoxColumn1 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.dataGridViewLimitTextBoxColumn2 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.dataGridViewLimitTextBoxColumn3 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.lblVoltJumpUnit2 = new DevComponents.DotNetBar.LabelX();
            this.txtVoltJump2 = new CommonCtrl.LimitTextBox();
            this.lblVoltJump2 = new DevComponents.DotNetBar.LabelX();
            this.panelCCChg.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelVoltInspect.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            this.panelVoltJump.SuspendLayout();
            this.groupPanelVoltJump.SuspendLayout();
            this.panelCycleIR.SuspendLayout();
            this.groupPanelCycleIR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCycleIR)).BeginInit();
            this.panelDelay.SuspendLayout();
            this.grpDelayProtection.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupCCChgVoltPrtFloor.SuspendLayout();
            this.groupPanelCurrSafe.SuspendLayout();
            this.groupTempWorkRise.SuspendLayout();
            this.groupPressWorkRise.SuspendLayout();
            this.panelCCChgVoltDip1.SuspendLayout();
            this.groupCCChgVoltPrt.SuspendLayout();
            this.panelCCChgVoltDip2.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.panelAdjacent.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAdjacentVoltDrop)).BeginInit();
            this.panelChgVoltRise1.SuspendLayout();
            this.groupCCChgVoltRise.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCCChgVoltRise)).BeginInit();
            this.panelChgVoltRise2.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCCChgVoltRise2)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupCCChgCurr.SuspendLayout();
            this.groupCCChgVoltWave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCCChgVoltWave)).BeginInit();
            this.panelSetVolt.SuspendLayout();
            this.grpMoreThanCCChgVolt.SuspendLayout();
            this.grpCCChgVolt.SuspendLayout();
            this.panelCCChgVolt.SuspendLayout();
            this.groupCCChgVolt.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCCChg
            // 
            this.panelCCChg.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelCCChg.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelCCChg.Controls.Add(this.panel4);
            this.panelCCChg.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelCCChg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCCChg.Location = new System.Drawing.Point(0, 0);
            this.panelCCChg.Name = "panelCCChg";
            this.panelCCChg.Size = new System.Drawing.Size(687, 540);
            this.panelCCChg.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelCCChg.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.panelCCChg.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.panelCCChg.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelCCChg.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelCCChg.Style.GradientAngle = 90;
            this.panelCCChg.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoScroll = true;
            this.panel4.Controls.Add(this.panelVoltInspect);
            this.panel4.Controls.Add(this.panelVoltJump);
            this.panel4.Controls.Add(this.panelCycleIR);
            this.panel4.Controls.Add(this.panelDelay);
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Controls.Add(this.panelCCChgVoltDip1);
            this.panel4.Controls.Add(this.panelCCChgVoltDip2);
            this.panel4.Controls.Add(this.panelAdjacent);
            this.panel4.Controls.Add(this.panelChgVoltRise1);
            this.panel4.Controls.Add(this.panelChgVoltRise2);
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Controls.Add(this.panelSetVolt);
            this.panel4.Controls.Add(this.panelCCChgVolt);
            this.panel4.Location = new System.Drawing.Point(0, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(684, 477);
            this.panel4.TabIndex = 35;
            // 
            // panelVoltInspect
            // 
            this.panelVoltInspect.Controls.Add(this.lblRestVoltInspect);
            this.panelVoltInspect.Controls.Add(this.groupPanel4);
            this.panelVoltInspect.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelVoltInspect.Location = new System.Drawing.Point(0, 1412);
            this.panelVoltInspect.Name = "panelVoltInspect";
            this.panelVoltInspect.Size = new System.Drawing.Size(667, 55);
            this.panelVoltInspect.TabIndex = 83;
            // 
            // lblRestVoltInspect
            // 
            this.lblRestVoltInspect.AutoSize = true;
            this.lblRestVoltInspect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRestVoltInspect.Location = new System.Drawing.Point(23, 2);
            this.lblRestVoltInspect.Name = "lblRestVoltInspect";
            this.lblRestVoltInspect.Size = new System.Drawing.Size(81, 18);
            this.lblRestVoltInspect.TabIndex = 56;
            this.lblRestVoltInspect.Text = "电压回检偏差";
            // 
            // groupPanel4
            // 
            this.groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel4.Controls.Add(this.lblVoltInspect);
            this.groupPanel4.Controls.Add(this.lblUnitVoltInspect);
            this.groupPanel4.Controls.Add(this.txtVoltInspect);
            this.groupPanel4.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel4.DrawTitleBox = false;
            this.groupPanel4.Location = new System.Drawing.Point(9, 9);
            this.groupPanel4.Name = "groupPanel4";
            this.groupPanel4.Size = new System.Drawing.Size(649, 41);
            // 
            // 
            // 
            this.groupPanel4.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupPanel4.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupPanel4.Style.BackColorGradientAngle = 90;
            this.groupPanel4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderBottomWidth = 1;
            this.groupPanel4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderLeftWidth = 1;
            this.groupPanel4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderRightWidth = 1;
            this.groupPanel4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderTopWidth = 1;
            this.groupPanel4.Style.CornerDiameter = 4;
            this.groupPanel4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel4.TabIndex = 55;
            // 
            // lblVoltInspect
            // 
            this.lblVoltInspect.AutoSize = true;
            this.lblVoltInspect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVoltInspect.Location = new System.Drawing.Point(19, 9);
            this.lblVoltInspect.Name = "lblVoltInspect";
            this.lblVoltInspect.Size = new System.Drawing.Size(93, 18);
            this.lblVoltInspect.TabIndex = 35;
            this.lblVoltInspect.Text = "电压回检偏差>=";
            // 
            // lblUnitVoltInspect
            // 
            this.lblUnitVoltInspect.AutoSize = true;
            this.lblUnitVoltInspect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnitVoltInspect.Location = new System.Drawing.Point(246, 11);
            this.lblUnitVoltInspect.Name = "lblUnitVoltInspect";
            this.lblUnitVoltInspect.Size = new System.Drawing.Size(19, 16);
            this.lblUnitVoltInspect.TabIndex = 34;
            this.lblUnitVoltInspect.Text = "mV";
            // 
            // txtVoltInspect
            // 
            this.txtVoltInspect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtVoltInspect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVoltInspect.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtVoltInspect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtVoltInspect.Location = new System.Drawing.Point(168, 8);
            this.txtVoltInspect.MaxLength = 7;
            this.txtVoltInspect.Name = "txtVoltInspect";
            this.txtVoltInspect.Size = new System.Drawing.Size(70, 23);
            this.txtVoltInspect.TabIndex = 33;
            this.txtVoltInspect.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtVoltInspect.TextEncode")));
            this.txtVoltInspect.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            // 
            // panelVoltJump
            // 
            this.panelVoltJump.Controls.Add(this.lblVoltJumpTip);
            this.panelVoltJump.Controls.Add(this.groupPanelVoltJump);
            this.panelVoltJump.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelVoltJump.Location = new System.Drawing.Point(0, 1357);
            this.panelVoltJump.Name = "panelVoltJump";
            this.panelVoltJump.Size = new System.Drawing.Size(667, 55);
            this.panelVoltJump.TabIndex = 32;
            // 
            // lblVoltJumpTip
            // 
            this.lblVoltJumpTip.AutoSize = true;
            this.lblVoltJumpTip.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVoltJumpTip.Location = new System.Drawing.Point(23, 2);
            this.lblVoltJumpTip.Name = "lblVoltJumpTip";
            this.lblVoltJumpTip.Size = new System.Drawing.Size(353, 18);
            this.lblVoltJumpTip.TabIndex = 56;
            this.lblVoltJumpTip.Text = "电压跳动(上一工步最后电压与当前工步第一条电压采样值对比)";
            // 
            // groupPanelVoltJump
            // 
            this.groupPanelVoltJump.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelVoltJump.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelVoltJump.Controls.Add(this.lblVoltJumpUnit2);
            this.groupPanelVoltJump.Controls.Add(this.txtVoltJump2);
            this.groupPanelVoltJump.Controls.Add(this.lblVoltJump2);
            this.groupPanelVoltJump.Controls.Add(this.lblVoltJumpUnit);
            this.groupPanelVoltJump.Controls.Add(this.txtVoltJump);
            this.groupPanelVoltJump.Controls.Add(this.lblVoltJump);
            this.groupPanelVoltJump.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelVoltJump.DrawTitleBox = false;
            this.groupPanelVoltJump.Location = new System.Drawing.Point(9, 9);
            this.groupPanelVoltJump.Name = "groupPanelVoltJump";
            this.groupPanelVoltJump.Size = new System.Drawing.Size(649, 41);
            // 
            // 
            // 
            this.groupPanelVoltJump.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupPanelVoltJump.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupPanelVoltJump.Style.BackColorGradientAngle = 90;
            this.groupPanelVoltJump.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelVoltJump.Style.BorderBottomWidth = 1;
            this.groupPanelVoltJump.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelVoltJump.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelVoltJump.Style.BorderLeftWidth = 1;
            this.groupPanelVoltJump.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelVoltJump.Style.BorderRightWidth = 1;
            this.groupPanelVoltJump.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelVoltJump.Style.BorderTopWidth = 1;
            this.groupPanelVoltJump.Style.CornerDiameter = 4;
            this.groupPanelVoltJump.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelVoltJump.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelVoltJump.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelVoltJump.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelVoltJump.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelVoltJump.TabIndex = 55;
            // 
            // lblVoltJumpUnit
            // 
            this.lblVoltJumpUnit.AutoSize = true;
            this.lblVoltJumpUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVoltJumpUnit.Location = new System.Drawing.Point(245, 11);
            this.lblVoltJumpUnit.Name = "lblVoltJumpUnit";
            this.lblVoltJumpUnit.Size = new System.Drawing.Size(19, 16);
            this.lblVoltJumpUnit.TabIndex = 30;
            this.lblVoltJumpUnit.Text = "mV";
            // 
            // txtVoltJump
            // 
            this.txtVoltJump.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtVoltJump.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVoltJump.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtVoltJump.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtVoltJump.Location = new System.Drawing.Point(167, 8);
            this.txtVoltJump.MaxLength = 7;
            this.txtVoltJump.Name = "txtVoltJump";
            this.txtVoltJump.Size = new System.Drawing.Size(70, 23);
            this.txtVoltJump.TabIndex = 29;
            this.txtVoltJump.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtVoltJump.TextEncode")));
            this.txtVoltJump.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            // 
            // lblVoltJump
            // 
            this.lblVoltJump.AutoSize = true;
            this.lblVoltJump.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVoltJump.Location = new System.Drawing.Point(18, 11);
            this.lblVoltJump.Name = "lblVoltJump";
            this.lblVoltJump.Size = new System.Drawing.Size(81, 18);
            this.lblVoltJump.TabIndex = 31;
            this.lblVoltJump.Text = "电压跳动差值";
            // 
            // panelCycleIR
            // 
            this.panelCycleIR.BackColor = System.Drawing.Color.Transparent;
            this.panelCycleIR.Controls.Add(this.lblCycleIR);
            this.panelCycleIR.Controls.Add(this.groupPanelCycleIR);
            this.panelCycleIR.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCycleIR.Location = new System.Drawing.Point(0, 1186);
            this.panelCycleIR.Name = "panelCycleIR";
            this.panelCycleIR.Size = new System.Drawing.Size(667, 171);
            this.panelCycleIR.TabIndex = 56;
            // 
            // lblCycleIR
            // 
            this.lblCycleIR.AutoSize = true;
            this.lblCycleIR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCycleIR.Location = new System.Drawing.Point(23, 2);
            this.lblCycleIR.Name = "lblCycleIR";
            this.lblCycleIR.Size = new System.Drawing.Size(56, 18);
            this.lblCycleIR.TabIndex = 54;
            this.lblCycleIR.Text = "回路阻抗";
            // 
            // groupPanelCycleIR
            // 
            this.groupPanelCycleIR.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelCycleIR.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelCycleIR.Controls.Add(this.dataGridViewCycleIR);
            this.groupPanelCycleIR.Controls.Add(this.lblDiffCurrUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtDiffCurr);
            this.groupPanelCycleIR.Controls.Add(this.lblDiffCurr);
            this.groupPanelCycleIR.Controls.Add(this.lblAuxDiffVoltUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.lblAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.lblMainAuxDiffVoltUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtMainAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.lblMainAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.lblCycleIRUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtCycleIR);
            this.groupPanelCycleIR.Controls.Add(this.lblCycleIRValue);
            this.groupPanelCycleIR.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelCycleIR.DrawTitleBox = false;
            this.groupPanelCycleIR.Location = new System.Drawing.Point(9, 9);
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
            this.groupPanelCycleIR.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCycleIR.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCycleIR.TabIndex = 53;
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
            this.dataGridViewCycleIR.Location = new System.Drawing.Point(304, 4);
            this.dataGridViewCycleIR.Name = "dataGridViewCycleIR";
            this.dataGridViewCycleIR.RowHeadersVisible = false;
            this.dataGridViewCycleIR.RowTemplate.Height = 23;
            this.dataGridViewCycleIR.Size = new System.Drawing.Size(331, 145);
            this.dataGridViewCycleIR.TabIndex = 53;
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
            this.colIR.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            // 
            // lblDiffCurrUnit
            // 
            this.lblDiffCurrUnit.AutoSize = true;
            this.lblDiffCurrUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiffCurrUnit.Location = new System.Drawing.Point(245, 95);
            this.lblDiffCurrUnit.Name = "lblDiffCurrUnit";
            this.lblDiffCurrUnit.Size = new System.Drawing.Size(19, 16);
            this.lblDiffCurrUnit.TabIndex = 33;
            this.lblDiffCurrUnit.Text = "mA";
            // 
            // txtDiffCurr
            // 
            this.txtDiffCurr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtDiffCurr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiffCurr.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtDiffCurr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtDiffCurr.Location = new System.Drawing.Point(167, 90);
            this.txtDiffCurr.MaxLength = 7;
            this.txtDiffCurr.Name = "txtDiffCurr";
            this.txtDiffCurr.Size = new System.Drawing.Size(70, 23);
            this.txtDiffCurr.TabIndex = 32;
            this.txtDiffCurr.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDiffCurr.TextEncode")));
            this.txtDiffCurr.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            // 
            // lblDiffCurr
            // 
            this.lblDiffCurr.AutoSize = true;
            this.lblDiffCurr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiffCurr.Location = new System.Drawing.Point(19, 93);
            this.lblDiffCurr.Name = "lblDiffCurr";
            this.lblDiffCurr.Size = new System.Drawing.Size(44, 18);
            this.lblDiffCurr.TabIndex = 34;
            this.lblDiffCurr.Text = "电流差";
            // 
            // lblAuxDiffVoltUnit
            // 
            this.lblAuxDiffVoltUnit.AutoSize = true;
            this.lblAuxDiffVoltUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAuxDiffVoltUnit.Location = new System.Drawing.Point(245, 38);
            this.lblAuxDiffVoltUnit.Name = "lblAuxDiffVoltUnit";
            this.lblAuxDiffVoltUnit.Size = new System.Drawing.Size(19, 16);
            this.lblAuxDiffVoltUnit.TabIndex = 30;
            this.lblAuxDiffVoltUnit.Text = "mV";
            // 
            // txtAuxDiffVolt
            // 
            this.txtAuxDiffVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtAuxDiffVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAuxDiffVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtAuxDiffVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtAuxDiffVolt.Location = new System.Drawing.Point(167, 34);
            this.txtAuxDiffVolt.MaxLength = 7;
            this.txtAuxDiffVolt.Name = "txtAuxDiffVolt";
            this.txtAuxDiffVolt.Size = new System.Drawing.Size(70, 23);
            this.txtAuxDiffVolt.TabIndex = 29;
            this.txtAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtAuxDiffVolt.TextEncode")));
            this.txtAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            // 
            // lblAuxDiffVolt
            // 
            this.lblAuxDiffVolt.AutoSize = true;
            this.lblAuxDiffVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAuxDiffVolt.Location = new System.Drawing.Point(19, 37);
            this.lblAuxDiffVolt.Name = "lblAuxDiffVolt";
            this.lblAuxDiffVolt.Size = new System.Drawing.Size(68, 18);
            this.lblAuxDiffVolt.TabIndex = 31;
            this.lblAuxDiffVolt.Text = "辅助电压差";
            // 
            // lblMainAuxDiffVoltUnit
            // 
            this.lblMainAuxDiffVoltUnit.AutoSize = true;
            this.lblMainAuxDiffVoltUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainAuxDiffVoltUnit.Location = new System.Drawing.Point(245, 66);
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
            this.txtMainAuxDiffVolt.Location = new System.Drawing.Point(167, 62);
            this.txtMainAuxDiffVolt.MaxLength = 7;
            this.txtMainAuxDiffVolt.Name = "txtMainAuxDiffVolt";
            this.txtMainAuxDiffVolt.Size = new System.Drawing.Size(70, 23);
            this.txtMainAuxDiffVolt.TabIndex = 26;
            this.txtMainAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtMainAuxDiffVolt.TextEncode")));
            this.txtMainAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            // 
            // lblMainAuxDiffVolt
            // 
            this.lblMainAuxDiffVolt.AutoSize = true;
            this.lblMainAuxDiffVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainAuxDiffVolt.Location = new System.Drawing.Point(19, 65);
            this.lblMainAuxDiffVolt.Name = "lblMainAuxDiffVolt";
            this.lblMainAuxDiffVolt.Size = new System.Drawing.Size(44, 18);
            this.lblMainAuxDiffVolt.TabIndex = 28;
            this.lblMainAuxDiffVolt.Text = "主辅差";
            // 
            // lblCycleIRUnit
            // 
            this.lblCycleIRUnit.AutoSize = true;
            this.lblCycleIRUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCycleIRUnit.Location = new System.Drawing.Point(245, 12);
            this.lblCycleIRUnit.Name = "lblCycleIRUnit";
            this.lblCycleIRUnit.Size = new System.Drawing.Size(25, 16);
            this.lblCycleIRUnit.TabIndex = 17;
            this.lblCycleIRUnit.Text = "mΩ";
            // 
            // txtCycleIR
            // 
            this.txtCycleIR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCycleIR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCycleIR.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCycleIR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCycleIR.Location = new System.Drawing.Point(167, 7);
            this.txtCycleIR.MaxLength = 7;
            this.txtCycleIR.Name = "txtCycleIR";
            this.txtCycleIR.Size = new System.Drawing.Size(70, 23);
            this.txtCycleIR.TabIndex = 1;
            this.txtCycleIR.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCycleIR.TextEncode")));
            this.txtCycleIR.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            // 
            // lblCycleIRValue
            // 
            this.lblCycleIRValue.AutoSize = true;
            this.lblCycleIRValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCycleIRValue.Location = new System.Drawing.Point(19, 10);
            this.lblCycleIRValue.Name = "lblCycleIRValue";
            this.lblCycleIRValue.Size = new System.Drawing.Size(44, 18);
            this.lblCycleIRValue.TabIndex = 25;
            this.lblCycleIRValue.Text = "阻抗值";
            // 
            // panelDelay
            // 
            this.panelDelay.BackColor = System.Drawing.Color.Transparent;
            this.panelDelay.Controls.Add(this.lblDelayProtection);
            this.panelDelay.Controls.Add(this.grpDelayProtection);
            this.panelDelay.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDelay.Location = new System.Drawing.Point(0, 1105);
            this.panelDelay.Name = "panelDelay";
            this.panelDelay.Size = new System.Drawing.Size(667, 81);
            this.panelDelay.TabIndex = 36;
            // 
            // lblDelayProtection
            // 
            this.lblDelayProtection.AutoSize = true;
            this.lblDelayProtection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDelayProtection.Location = new System.Drawing.Point(23, 2);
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
            this.grpDelayProtection.Location = new System.Drawing.Point(9, 9);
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
            this.grpDelayProtection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDelayProtection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDelayProtection.TabIndex = 53;
            // 
            // lbldelayMainAuxL
            // 
            this.lbldelayMainAuxL.AutoSize = true;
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
            this.txtdelayMainAux.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            // 
            // lbldelayMainAux
            // 
            this.lbldelayMainAux.AutoSize = true;
            this.lbldelayMainAux.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbldelayMainAux.Location = new System.Drawing.Point(332, 30);
            this.lbldelayMainAux.Name = "lbldelayMainAux";
            this.lbldelayMainAux.Size = new System.Drawing.Size(56, 18);
            this.lbldelayMainAux.TabIndex = 28;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }
    }
}
