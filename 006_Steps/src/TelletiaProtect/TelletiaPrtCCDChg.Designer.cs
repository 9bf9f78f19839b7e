namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtCCDChg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the protection-limit layout; Top-docked panels stack in reverse order of adding.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelletiaPrtCCDChg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            panelCCDChg = new DevComponents.DotNetBar.PanelEx();
            panel1 = new System.Windows.Forms.Panel();
            panelVoltInspect = new System.Windows.Forms.Panel();
            lblRestVoltInspect = new DevComponents.DotNetBar.LabelX();
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            lblVoltInspect = new DevComponents.DotNetBar.LabelX();
            lblUnitVoltInspect = new DevComponents.DotNetBar.LabelX();
            txtVoltInspect = new CommonCtrl.LimitTextBox();
            panelVoltDip = new System.Windows.Forms.Panel();
            lblCCDChgVoltDip = new DevComponents.DotNetBar.LabelX();
            groupCCChgVoltPrt = new DevComponents.DotNetBar.Controls.GroupPanel();
            lblEndCap = new DevComponents.DotNetBar.LabelX();
            lblStartCap = new DevComponents.DotNetBar.LabelX();
            lblEndCapUnit = new DevComponents.DotNetBar.LabelX();
            txtEndCap = new CommonCtrl.LimitTextBox();
            lblStartCapUnit = new DevComponents.DotNetBar.LabelX();
            txtStartCap = new CommonCtrl.LimitTextBox();
            lblDipVolt = new DevComponents.DotNetBar.LabelX();
            lblDipVoltUnit = new DevComponents.DotNetBar.LabelX();
            txtDipVolt = new CommonCtrl.LimitTextBox();
            panelVoltJump = new System.Windows.Forms.Panel();
            lblVoltJumpTip = new DevComponents.DotNetBar.LabelX();
            groupPanelVoltJump = new DevComponents.DotNetBar.Controls.GroupPanel();
            lblVoltJumpUnit2 = new DevComponents.DotNetBar.LabelX();
            txtVoltJump2 = new CommonCtrl.LimitTextBox();
            lblVoltJump2 = new DevComponents.DotNetBar.LabelX();
            lblVoltJumpUnit = new DevComponents.DotNetBar.LabelX();
            txtVoltJump = new CommonCtrl.LimitTextBox();
            lblVoltJump = new DevComponents.DotNetBar.LabelX();
            panelCycleIR = new System.Windows.Forms.Panel();
            labCycleIR = new DevComponents.DotNetBar.LabelX();
            groupPanelCycleIR = new DevComponents.DotNetBar.Controls.GroupPanel();
            dataGridViewCycleIR = new System.Windows.Forms.DataGridView();
            colCurrL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            colCurrH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            colIR = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            lblDiffCurrUnit = new DevComponents.DotNetBar.LabelX();
            txtDiffCurr = new CommonCtrl.LimitTextBox();
            lblDiffCurr = new DevComponents.DotNetBar.LabelX();
            labAuxDiffVoltUnit = new DevComponents.DotNetBar.LabelX();
            txtAuxDiffVolt = new CommonCtrl.LimitTextBox();
            lblAuxDiffVolt = new DevComponents.DotNetBar.LabelX();
            lblMainAuxDiffVoltUnit = new DevComponents.DotNetBar.LabelX();
            txtMainAuxDiffVolt = new CommonCtrl.LimitTextBox();
            lblMainAuxDiffVolt = new DevComponents.DotNetBar.LabelX();
            labCycleIRUnit = new DevComponents.DotNetBar.LabelX();
            txtCycleIR = new CommonCtrl.LimitTextBox();
            lblCycleIRValue = new DevComponents.DotNetBar.LabelX();
            panelDelayProtection = new System.Windows.Forms.Panel();
            lblDelayProtection = new DevComponents.DotNetBar.LabelX();
            grpDelayProtection = new DevComponents.DotNetBar.Controls.GroupPanel();
            lbldelayMainAuxL = new DevComponents.DotNetBar.LabelX();
            txtdelayMainAux = new CommonCtrl.LimitTextBox();
            lbldelayMainAux = new DevComponents.DotNetBar.LabelX();
            checkBoxFirstStepEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            lbldelayStepL = new DevComponents.DotNetBar.LabelX();
            txtdelayStep = new CommonCtrl.LimitTextBox();
            lbldelayStep = new DevComponents.DotNetBar.LabelX();
            panel2 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            lblCCDChgCurrPrt = new DevComponents.DotNetBar.LabelX();
            lblCCDChgVoltDescend = new DevComponents.DotNetBar.LabelX();
            lblCCDChgVoltWave = new DevComponents.DotNetBar.LabelX();
            groupBoxCCDChgCurrPrt = new DevComponents.DotNetBar.Controls.GroupPanel();
            lblErrRange = new DevComponents.DotNetBar.LabelX();
            lblErrCountValue = new DevComponents.DotNetBar.LabelX();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            txtErrRange = new CommonCtrl.LimitTextBox();
            txtErrCountValue = new CommonCtrl.LimitTextBox();
            lblCCDChgCurrPercent = new DevComponents.DotNetBar.LabelX();
            lblCVDChgCurrAbs = new DevComponents.DotNetBar.LabelX();
            lblCCDChgUnitCurrPercent = new DevComponents.DotNetBar.LabelX();
            txtCCDChgCurrPercent = new CommonCtrl.LimitTextBox();
            lblCCDChgUnitCurrAbs = new DevComponents.DotNetBar.LabelX();
            txtCCDChgCurrAbs = new CommonCtrl.LimitTextBox();
            lblCurrSave = new DevComponents.DotNetBar.LabelX();
            groupCCDChgVoltDescend = new DevComponents.DotNetBar.Controls.GroupPanel();
            dataGridViewCCDChgVoltDescend = new CommonCtrl.DataGridViewNF();
            colCCDChgVoltDescendIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCCDChgVoltDescendVoltL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            colCCDChgVoltDescendVoltH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            colCCDChgVoltDescendTime = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            colCCDChgVoltDescendOperator = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            colCCDChgVoltDescendDV = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            colCCDChgVoltDescendFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            groupPanelCurrSafe = new DevComponents.DotNetBar.Controls.GroupPanel();
            checkBoxCurrSave = new DevComponents.DotNetBar.Controls.CheckBoxX();
            groupCCDChgVoltWave = new DevComponents.DotNetBar.Controls.GroupPanel();
            dataGridViewCCDChgVoltWave = new CommonCtrl.DataGridViewNF();
            colCCDChgVoltWaveIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCCDChgVoltWaveCapL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            colCCDChgVoltWaveCapH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            colCCDChgVoltWaveTime = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            colCCDChgVoltWaveAbs = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            colCCDChgVoltWaveErrCount = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            colCCDChgVoltWaveFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            lblTempWorkRise = new DevComponents.DotNetBar.LabelX();
            groupCCDChgVoltPrt = new DevComponents.DotNetBar.Controls.GroupPanel();
            lblCCDChgVoltL = new DevComponents.DotNetBar.LabelX();
            lblCCDChgVoltPrt = new DevComponents.DotNetBar.LabelX();
            lblCCDChgUnitVoltL = new DevComponents.DotNetBar.LabelX();
            txtCCDChgVoltL = new CommonCtrl.LimitTextBox();
            lblCCDChgUnitVoltPrt = new DevComponents.DotNetBar.LabelX();
            txtCCDChgVoltAbs = new CommonCtrl.LimitTextBox();
            lblPressWorkRise = new DevComponents.DotNetBar.LabelX();
            groupPressWorkRise = new DevComponents.DotNetBar.Controls.GroupPanel();
            lblPressRise = new DevComponents.DotNetBar.LabelX();
            lblPressRiseUnit = new DevComponents.DotNetBar.LabelX();
            txtPressRise = new CommonCtrl.LimitTextBox();
            groupTempWorkRise = new DevComponents.DotNetBar.Controls.GroupPanel();
            lblTempRise = new DevComponents.DotNetBar.LabelX();
            lblTempRiseUnit = new DevComponents.DotNetBar.LabelX();
            txtTempRise = new CommonCtrl.LimitTextBox();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            dataGridViewLimitTextBoxColumn1 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            dataGridViewLimitTextBoxColumn2 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            dataGridViewLimitTextBoxColumn3 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            ((System.Windows.Forms.Control)panelCCDChg).SuspendLayout();
            panel1.SuspendLayout();
            panelVoltInspect.SuspendLayout();
            ((System.Windows.Forms.Control)groupPanel1).SuspendLayout();
            panelVoltDip.SuspendLayout();
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).SuspendLayout();
            panelVoltJump.SuspendLayout();
            ((System.Windows.Forms.Control)groupPanelVoltJump).SuspendLayout();
            panelCycleIR.SuspendLayout();
            ((System.Windows.Forms.Control)groupPanelCycleIR).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewCycleIR).BeginInit();
            panelDelayProtection.SuspendLayout();
            ((System.Windows.Forms.Control)grpDelayProtection).SuspendLayout();
            panel2.SuspendLayout();
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).SuspendLayout();
            ((System.Windows.Forms.Control)groupCCDChgVoltDescend).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewCCDChgVoltDescend).BeginInit();
            ((System.Windows.Forms.Control)groupPanelCurrSafe).SuspendLayout();
            ((System.Windows.Forms.Control)groupCCDChgVoltWave).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewCCDChgVoltWave).BeginInit();
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).SuspendLayout();
            ((System.Windows.Forms.Control)groupPressWorkRise).SuspendLayout();
            ((System.Windows.Forms.Control)groupTempWorkRise).SuspendLayout();
            SuspendLayout();
            // 
            // panelCCDChg
            // 
            panelCCDChg.CanvasColor = System.Drawing.SystemColors.Control;
            panelCCDChg.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ((System.Windows.Forms.Control)panelCCDChg).Controls.Add(panel1);
            panelCCDChg.DisabledBackColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)panelCCDChg).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)panelCCDChg).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)panelCCDChg).Name = "panelCCDChg";
            ((System.Windows.Forms.Control)panelCCDChg).Size = new System.Drawing.Size(700, 529);
            panelCCDChg.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelCCDChg.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            panelCCDChg.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            panelCCDChg.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelCCDChg.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelCCDChg.Style.GradientAngle = 90;
            ((System.Windows.Forms.Control)panelCCDChg).TabIndex = 2;
            // 
            // panel1
            // 
            panel1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            panel1.AutoScroll = true;
            panel1.Controls.Add(panelVoltInspect);
            panel1.Controls.Add(panelVoltDip);
            panel1.Controls.Add(panelVoltJump);
            panel1.Controls.Add(panelCycleIR);
            panel1.Controls.Add(panelDelayProtection);
            panel1.Controls.Add(panel2);
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(700, 460);
            panel1.TabIndex = 80;
            // 
            // panelVoltInspect
            // 
            panelVoltInspect.Controls.Add(lblRestVoltInspect);
            panelVoltInspect.Controls.Add(groupPanel1);
            panelVoltInspect.Dock = System.Windows.Forms.DockStyle.Top;
            panelVoltInspect.Location = new System.Drawing.Point(0, 940);
            panelVoltInspect.Name = "panelVoltInspect";
            panelVoltInspect.Size = new System.Drawing.Size(683, 65);
            panelVoltInspect.TabIndex = 83;
            // 
            // lblRestVoltInspect
            // 
            ((System.Windows.Forms.Control)lblRestVoltInspect).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblRestVoltInspect).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblRestVoltInspect).Location = new System.Drawing.Point(19, 5);
            ((System.Windows.Forms.Control)lblRestVoltInspect).Name = "lblRestVoltInspect";
            ((System.Windows.Forms.Control)lblRestVoltInspect).Size = new System.Drawing.Size(81, 18);
            ((System.Windows.Forms.Control)lblRestVoltInspect).TabIndex = 79;
            ((System.Windows.Forms.Control)lblRestVoltInspect).Text = "电压回检偏差";
            // 
            // groupPanel1
            // 
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)groupPanel1).Controls.Add(lblVoltInspect);
            ((System.Windows.Forms.Control)groupPanel1).Controls.Add(lblUnitVoltInspect);
            ((System.Windows.Forms.Control)groupPanel1).Controls.Add(txtVoltInspect);
            groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanel1.DrawTitleBox = false;
            ((System.Windows.Forms.Control)groupPanel1).Location = new System.Drawing.Point(5, 14);
            ((System.Windows.Forms.Control)groupPanel1).Name = "groupPanel1";
            ((System.Windows.Forms.Control)groupPanel1).Size = new System.Drawing.Size(649, 41);
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)groupPanel1).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)groupPanel1).TabIndex = 78;
            // 
            // lblVoltInspect
            // 
            ((System.Windows.Forms.Control)lblVoltInspect).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblVoltInspect).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblVoltInspect).Location = new System.Drawing.Point(11, 12);
            ((System.Windows.Forms.Control)lblVoltInspect).Name = "lblVoltInspect";
            ((System.Windows.Forms.Control)lblVoltInspect).Size = new System.Drawing.Size(93, 18);
            ((System.Windows.Forms.Control)lblVoltInspect).TabIndex = 35;
            ((System.Windows.Forms.Control)lblVoltInspect).Text = "电压回检偏差>=";
            // 
            // lblUnitVoltInspect
            // 
            ((System.Windows.Forms.Control)lblUnitVoltInspect).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblUnitVoltInspect).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblUnitVoltInspect).Location = new System.Drawing.Point(245, 15);
            ((System.Windows.Forms.Control)lblUnitVoltInspect).Name = "lblUnitVoltInspect";
            ((System.Windows.Forms.Control)lblUnitVoltInspect).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lblUnitVoltInspect).TabIndex = 34;
            ((System.Windows.Forms.Control)lblUnitVoltInspect).Text = "mV";
            // 
            // txtVoltInspect
            // 
            ((System.Windows.Forms.Control)txtVoltInspect).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtVoltInspect).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtVoltInspect).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtVoltInspect).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtVoltInspect).Location = new System.Drawing.Point(167, 7);
            ((System.Windows.Forms.TextBoxBase)txtVoltInspect).MaxLength = 7;
            ((System.Windows.Forms.Control)txtVoltInspect).Name = "txtVoltInspect";
            ((System.Windows.Forms.Control)txtVoltInspect).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtVoltInspect).TabIndex = 33;
            txtVoltInspect.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtVoltInspect.TextEncode")));
            txtVoltInspect.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // panelVoltDip
            // 
            panelVoltDip.Controls.Add(lblCCDChgVoltDip);
            panelVoltDip.Controls.Add(groupCCChgVoltPrt);
            panelVoltDip.Dock = System.Windows.Forms.DockStyle.Top;
            panelVoltDip.Location = new System.Drawing.Point(0, 850);
            panelVoltDip.Name = "panelVoltDip";
            panelVoltDip.Size = new System.Drawing.Size(683, 90);
            panelVoltDip.TabIndex = 80;
            // 
            // lblCCDChgVoltDip
            // 
            ((System.Windows.Forms.Control)lblCCDChgVoltDip).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgVoltDip).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCCDChgVoltDip).Location = new System.Drawing.Point(19, 5);
            ((System.Windows.Forms.Control)lblCCDChgVoltDip).Name = "lblCCDChgVoltDip";
            ((System.Windows.Forms.Control)lblCCDChgVoltDip).Size = new System.Drawing.Size(56, 18);
            ((System.Windows.Forms.Control)lblCCDChgVoltDip).TabIndex = 27;
            ((System.Windows.Forms.Control)lblCCDChgVoltDip).Text = "电压突升";
            // 
            // groupCCChgVoltPrt
            // 
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Controls.Add(lblEndCap);
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Controls.Add(lblStartCap);
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Controls.Add(lblEndCapUnit);
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Controls.Add(txtEndCap);
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Controls.Add(lblStartCapUnit);
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Controls.Add(txtStartCap);
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Controls.Add(lblDipVolt);
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Controls.Add(lblDipVoltUnit);
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Controls.Add(txtDipVolt);
            groupCCChgVoltPrt.DisabledBackColor = System.Drawing.Color.Empty;
            groupCCChgVoltPrt.DrawTitleBox = false;
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Location = new System.Drawing.Point(5, 14);
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Name = "groupCCChgVoltPrt";
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).Size = new System.Drawing.Size(649, 66);
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)groupCCChgVoltPrt).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).TabIndex = 26;
            // 
            // lblEndCap
            // 
            ((DevComponents.DotNetBar.BaseItemControl)lblEndCap).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblEndCap).Location = new System.Drawing.Point(332, 9);
            ((System.Windows.Forms.Control)lblEndCap).Name = "lblEndCap";
            ((System.Windows.Forms.Control)lblEndCap).Size = new System.Drawing.Size(127, 21);
            ((System.Windows.Forms.Control)lblEndCap).TabIndex = 29;
            ((System.Windows.Forms.Control)lblEndCap).Text = "结束容量";
            lblEndCap.WordWrap = true;
            // 
            // lblStartCap
            // 
            ((DevComponents.DotNetBar.BaseItemControl)lblStartCap).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblStartCap).Location = new System.Drawing.Point(10, 9);
            ((System.Windows.Forms.Control)lblStartCap).Name = "lblStartCap";
            ((System.Windows.Forms.Control)lblStartCap).Size = new System.Drawing.Size(163, 19);
            ((System.Windows.Forms.Control)lblStartCap).TabIndex = 28;
            ((System.Windows.Forms.Control)lblStartCap).Text = "开始容量";
            lblStartCap.WordWrap = true;
            // 
            // lblEndCapUnit
            // 
            ((System.Windows.Forms.Control)lblEndCapUnit).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblEndCapUnit).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblEndCapUnit).Location = new System.Drawing.Point(546, 13);
            ((System.Windows.Forms.Control)lblEndCapUnit).Name = "lblEndCapUnit";
            ((System.Windows.Forms.Control)lblEndCapUnit).Size = new System.Drawing.Size(25, 16);
            ((System.Windows.Forms.Control)lblEndCapUnit).TabIndex = 27;
            ((System.Windows.Forms.Control)lblEndCapUnit).Text = "mAh";
            // 
            // txtEndCap
            // 
            ((System.Windows.Forms.Control)txtEndCap).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtEndCap).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtEndCap).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtEndCap).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtEndCap).Location = new System.Drawing.Point(465, 8);
            ((System.Windows.Forms.Control)txtEndCap).Name = "txtEndCap";
            ((System.Windows.Forms.Control)txtEndCap).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtEndCap).TabIndex = 25;
            txtEndCap.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtEndCap.TextEncode")));
            txtEndCap.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblStartCapUnit
            // 
            ((System.Windows.Forms.Control)lblStartCapUnit).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblStartCapUnit).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblStartCapUnit).Location = new System.Drawing.Point(259, 13);
            ((System.Windows.Forms.Control)lblStartCapUnit).Name = "lblStartCapUnit";
            ((System.Windows.Forms.Control)lblStartCapUnit).Size = new System.Drawing.Size(25, 16);
            ((System.Windows.Forms.Control)lblStartCapUnit).TabIndex = 26;
            ((System.Windows.Forms.Control)lblStartCapUnit).Text = "mAh";
            // 
            // txtStartCap
            // 
            ((System.Windows.Forms.Control)txtStartCap).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtStartCap).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtStartCap).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtStartCap).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtStartCap).Location = new System.Drawing.Point(179, 8);
            ((System.Windows.Forms.TextBoxBase)txtStartCap).MaxLength = 7;
            ((System.Windows.Forms.Control)txtStartCap).Name = "txtStartCap";
            ((System.Windows.Forms.Control)txtStartCap).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtStartCap).TabIndex = 24;
            txtStartCap.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtStartCap.TextEncode")));
            txtStartCap.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblDipVolt
            // 
            ((DevComponents.DotNetBar.BaseItemControl)lblDipVolt).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblDipVolt).Location = new System.Drawing.Point(10, 34);
            ((System.Windows.Forms.Control)lblDipVolt).Name = "lblDipVolt";
            ((System.Windows.Forms.Control)lblDipVolt).Size = new System.Drawing.Size(163, 18);
            ((System.Windows.Forms.Control)lblDipVolt).TabIndex = 23;
            ((System.Windows.Forms.Control)lblDipVolt).Text = "突升电压";
            lblDipVolt.WordWrap = true;
            // 
            // lblDipVoltUnit
            // 
            ((System.Windows.Forms.Control)lblDipVoltUnit).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblDipVoltUnit).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblDipVoltUnit).Location = new System.Drawing.Point(259, 36);
            ((System.Windows.Forms.Control)lblDipVoltUnit).Name = "lblDipVoltUnit";
            ((System.Windows.Forms.Control)lblDipVoltUnit).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lblDipVoltUnit).TabIndex = 17;
            ((System.Windows.Forms.Control)lblDipVoltUnit).Text = "mV";
            // 
            // txtDipVolt
            // 
            ((System.Windows.Forms.Control)txtDipVolt).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtDipVolt).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtDipVolt).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtDipVolt).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtDipVolt).Location = new System.Drawing.Point(179, 32);
            ((System.Windows.Forms.TextBoxBase)txtDipVolt).MaxLength = 7;
            ((System.Windows.Forms.Control)txtDipVolt).Name = "txtDipVolt";
            ((System.Windows.Forms.Control)txtDipVolt).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtDipVolt).TabIndex = 10;
            txtDipVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDipVolt.TextEncode")));
            txtDipVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // panelVoltJump
            // 
            panelVoltJump.Controls.Add(lblVoltJumpTip);
            panelVoltJump.Controls.Add(groupPanelVoltJump);
            panelVoltJump.Dock = System.Windows.Forms.DockStyle.Top;
            panelVoltJump.Location = new System.Drawing.Point(0, 785);
            panelVoltJump.Name = "panelVoltJump";
            panelVoltJump.Size = new System.Drawing.Size(683, 65);
            panelVoltJump.TabIndex = 82;
            // 
            // lblVoltJumpTip
            // 
            ((System.Windows.Forms.Control)lblVoltJumpTip).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblVoltJumpTip).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblVoltJumpTip).Location = new System.Drawing.Point(19, 5);
            ((System.Windows.Forms.Control)lblVoltJumpTip).Name = "lblVoltJumpTip";
            ((System.Windows.Forms.Control)lblVoltJumpTip).Size = new System.Drawing.Size(353, 18);
            ((System.Windows.Forms.Control)lblVoltJumpTip).TabIndex = 79;
            ((System.Windows.Forms.Control)lblVoltJumpTip).Text = "电压跳动(上一工步最后电压与当前工步第一条电压采样值对比)";
            // 
            // groupPanelVoltJump
            // 
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)groupPanelVoltJump).Controls.Add(lblVoltJumpUnit2);
            ((System.Windows.Forms.Control)groupPanelVoltJump).Controls.Add(txtVoltJump2);
            ((System.Windows.Forms.Control)groupPanelVoltJump).Controls.Add(lblVoltJump2);
            ((System.Windows.Forms.Control)groupPanelVoltJump).Controls.Add(lblVoltJumpUnit);
            ((System.Windows.Forms.Control)groupPanelVoltJump).Controls.Add(txtVoltJump);
            ((System.Windows.Forms.Control)groupPanelVoltJump).Controls.Add(lblVoltJump);
            groupPanelVoltJump.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanelVoltJump.DrawTitleBox = false;
            ((System.Windows.Forms.Control)groupPanelVoltJump).Location = new System.Drawing.Point(5, 14);
            ((System.Windows.Forms.Control)groupPanelVoltJump).Name = "groupPanelVoltJump";
            ((System.Windows.Forms.Control)groupPanelVoltJump).Size = new System.Drawing.Size(649, 41);
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)groupPanelVoltJump).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)groupPanelVoltJump).TabIndex = 78;
            // 
            // lblVoltJumpUnit2
            // 
            ((System.Windows.Forms.Control)lblVoltJumpUnit2).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblVoltJumpUnit2).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblVoltJumpUnit2).Location = new System.Drawing.Point(559, 11);
            ((System.Windows.Forms.Control)lblVoltJumpUnit2).Name = "lblVoltJumpUnit2";
            ((System.Windows.Forms.Control)lblVoltJumpUnit2).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lblVoltJumpUnit2).TabIndex = 33;
            ((System.Windows.Forms.Control)lblVoltJumpUnit2).Text = "mV";
            // 
            // txtVoltJump2
            // 
            ((System.Windows.Forms.Control)txtVoltJump2).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtVoltJump2).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtVoltJump2).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtVoltJump2).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtVoltJump2).Location = new System.Drawing.Point(481, 8);
            ((System.Windows.Forms.TextBoxBase)txtVoltJump2).MaxLength = 7;
            ((System.Windows.Forms.Control)txtVoltJump2).Name = "txtVoltJump2";
            ((System.Windows.Forms.Control)txtVoltJump2).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtVoltJump2).TabIndex = 32;
            txtVoltJump2.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtVoltJump2.TextEncode")));
            txtVoltJump2.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblVoltJump2
            // 
            ((System.Windows.Forms.Control)lblVoltJump2).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblVoltJump2).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblVoltJump2).Location = new System.Drawing.Point(332, 11);
            ((System.Windows.Forms.Control)lblVoltJump2).Name = "lblVoltJump2";
            ((System.Windows.Forms.Control)lblVoltJump2).Size = new System.Drawing.Size(87, 18);
            ((System.Windows.Forms.Control)lblVoltJump2).TabIndex = 34;
            ((System.Windows.Forms.Control)lblVoltJump2).Text = "电压跳动差值2";
            // 
            // lblVoltJumpUnit
            // 
            ((System.Windows.Forms.Control)lblVoltJumpUnit).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblVoltJumpUnit).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblVoltJumpUnit).Location = new System.Drawing.Point(245, 11);
            ((System.Windows.Forms.Control)lblVoltJumpUnit).Name = "lblVoltJumpUnit";
            ((System.Windows.Forms.Control)lblVoltJumpUnit).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lblVoltJumpUnit).TabIndex = 30;
            ((System.Windows.Forms.Control)lblVoltJumpUnit).Text = "mV";
            // 
            // txtVoltJump
            // 
            ((System.Windows.Forms.Control)txtVoltJump).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtVoltJump).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtVoltJump).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtVoltJump).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtVoltJump).Location = new System.Drawing.Point(167, 8);
            ((System.Windows.Forms.TextBoxBase)txtVoltJump).MaxLength = 7;
            ((System.Windows.Forms.Control)txtVoltJump).Name = "txtVoltJump";
            ((System.Windows.Forms.Control)txtVoltJump).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtVoltJump).TabIndex = 29;
            txtVoltJump.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtVoltJump.TextEncode")));
            txtVoltJump.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblVoltJump
            // 
            ((System.Windows.Forms.Control)lblVoltJump).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblVoltJump).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblVoltJump).Location = new System.Drawing.Point(18, 11);
            ((System.Windows.Forms.Control)lblVoltJump).Name = "lblVoltJump";
            ((System.Windows.Forms.Control)lblVoltJump).Size = new System.Drawing.Size(81, 18);
            ((System.Windows.Forms.Control)lblVoltJump).TabIndex = 31;
            ((System.Windows.Forms.Control)lblVoltJump).Text = "电压跳动差值";
            // 
            // panelCycleIR
            // 
            panelCycleIR.Controls.Add(labCycleIR);
            panelCycleIR.Controls.Add(groupPanelCycleIR);
            panelCycleIR.Dock = System.Windows.Forms.DockStyle.Top;
            panelCycleIR.Location = new System.Drawing.Point(0, 605);
            panelCycleIR.Name = "panelCycleIR";
            panelCycleIR.Size = new System.Drawing.Size(683, 180);
            panelCycleIR.TabIndex = 82;
            // 
            // labCycleIR
            // 
            ((System.Windows.Forms.Control)labCycleIR).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)labCycleIR).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)labCycleIR).Location = new System.Drawing.Point(19, 5);
            ((System.Windows.Forms.Control)labCycleIR).Name = "labCycleIR";
            ((System.Windows.Forms.Control)labCycleIR).Size = new System.Drawing.Size(56, 18);
            ((System.Windows.Forms.Control)labCycleIR).TabIndex = 77;
            ((System.Windows.Forms.Control)labCycleIR).Text = "回路阻抗";
            // 
            // groupPanelCycleIR
            // 
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(dataGridViewCycleIR);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(lblDiffCurrUnit);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(txtDiffCurr);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(lblDiffCurr);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(labAuxDiffVoltUnit);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(txtAuxDiffVolt);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(lblAuxDiffVolt);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(lblMainAuxDiffVoltUnit);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(txtMainAuxDiffVolt);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(lblMainAuxDiffVolt);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(labCycleIRUnit);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(txtCycleIR);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Controls.Add(lblCycleIRValue);
            groupPanelCycleIR.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanelCycleIR.DrawTitleBox = false;
            ((System.Windows.Forms.Control)groupPanelCycleIR).Location = new System.Drawing.Point(5, 14);
            ((System.Windows.Forms.Control)groupPanelCycleIR).Name = "groupPanelCycleIR";
            ((System.Windows.Forms.Control)groupPanelCycleIR).Size = new System.Drawing.Size(649, 158);
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCycleIR).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)groupPanelCycleIR).TabIndex = 76;
            // 
            // dataGridViewCycleIR
            // 
            dataGridViewCycleIR.AllowUserToAddRows = false;
            dataGridViewCycleIR.AllowUserToDeleteRows = false;
            dataGridViewCycleIR.AllowUserToResizeRows = false;
            dataGridViewCycleIR.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCycleIR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCycleIR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colCurrL, colCurrH, colIR });
            dataGridViewCycleIR.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            dataGridViewCycleIR.Location = new System.Drawing.Point(306, 3);
            dataGridViewCycleIR.Name = "dataGridViewCycleIR";
            dataGridViewCycleIR.RowHeadersVisible = false;
            dataGridViewCycleIR.RowTemplate.Height = 23;
            dataGridViewCycleIR.Size = new System.Drawing.Size(331, 145);
            dataGridViewCycleIR.TabIndex = 54;
            // 
            // colCurrL
            // 
            ((System.Windows.Forms.DataGridViewColumn)colCurrL).HeaderText = "电流下限";
            ((System.Windows.Forms.DataGridViewColumn)colCurrL).Name = "colCurrL";
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colCurrL).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCurrL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // colCurrH
            // 
            ((System.Windows.Forms.DataGridViewColumn)colCurrH).HeaderText = "电流上限";
            ((System.Windows.Forms.DataGridViewColumn)colCurrH).Name = "colCurrH";
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colCurrH).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCurrH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // colIR
            // 
            ((System.Windows.Forms.DataGridViewColumn)colIR).AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ((System.Windows.Forms.DataGridViewColumn)colIR).HeaderText = "阻抗值";
            ((System.Windows.Forms.DataGridViewColumn)colIR).Name = "colIR";
            ((System.Windows.Forms.DataGridViewBand)colIR).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colIR).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colIR.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblDiffCurrUnit
            // 
            ((System.Windows.Forms.Control)lblDiffCurrUnit).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblDiffCurrUnit).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblDiffCurrUnit).Location = new System.Drawing.Point(245, 101);
            ((System.Windows.Forms.Control)lblDiffCurrUnit).Name = "lblDiffCurrUnit";
            ((System.Windows.Forms.Control)lblDiffCurrUnit).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lblDiffCurrUnit).TabIndex = 36;
            ((System.Windows.Forms.Control)lblDiffCurrUnit).Text = "mA";
            // 
            // txtDiffCurr
            // 
            ((System.Windows.Forms.Control)txtDiffCurr).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtDiffCurr).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtDiffCurr).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtDiffCurr).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtDiffCurr).Location = new System.Drawing.Point(167, 97);
            ((System.Windows.Forms.TextBoxBase)txtDiffCurr).MaxLength = 7;
            ((System.Windows.Forms.Control)txtDiffCurr).Name = "txtDiffCurr";
            ((System.Windows.Forms.Control)txtDiffCurr).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtDiffCurr).TabIndex = 35;
            txtDiffCurr.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDiffCurr.TextEncode")));
            txtDiffCurr.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblDiffCurr
            // 
            ((System.Windows.Forms.Control)lblDiffCurr).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblDiffCurr).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblDiffCurr).Location = new System.Drawing.Point(18, 100);
            ((System.Windows.Forms.Control)lblDiffCurr).Name = "lblDiffCurr";
            ((System.Windows.Forms.Control)lblDiffCurr).Size = new System.Drawing.Size(44, 18);
            ((System.Windows.Forms.Control)lblDiffCurr).TabIndex = 37;
            ((System.Windows.Forms.Control)lblDiffCurr).Text = "电流差";
            // 
            // labAuxDiffVoltUnit
            // 
            ((System.Windows.Forms.Control)labAuxDiffVoltUnit).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)labAuxDiffVoltUnit).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)labAuxDiffVoltUnit).Location = new System.Drawing.Point(245, 45);
            ((System.Windows.Forms.Control)labAuxDiffVoltUnit).Name = "labAuxDiffVoltUnit";
            ((System.Windows.Forms.Control)labAuxDiffVoltUnit).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)labAuxDiffVoltUnit).TabIndex = 30;
            ((System.Windows.Forms.Control)labAuxDiffVoltUnit).Text = "mV";
            // 
            // txtAuxDiffVolt
            // 
            ((System.Windows.Forms.Control)txtAuxDiffVolt).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtAuxDiffVolt).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtAuxDiffVolt).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtAuxDiffVolt).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtAuxDiffVolt).Location = new System.Drawing.Point(167, 42);
            ((System.Windows.Forms.TextBoxBase)txtAuxDiffVolt).MaxLength = 7;
            ((System.Windows.Forms.Control)txtAuxDiffVolt).Name = "txtAuxDiffVolt";
            ((System.Windows.Forms.Control)txtAuxDiffVolt).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtAuxDiffVolt).TabIndex = 29;
            txtAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtAuxDiffVolt.TextEncode")));
            txtAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblAuxDiffVolt
            // 
            ((System.Windows.Forms.Control)lblAuxDiffVolt).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblAuxDiffVolt).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblAuxDiffVolt).Location = new System.Drawing.Point(18, 45);
            ((System.Windows.Forms.Control)lblAuxDiffVolt).Name = "lblAuxDiffVolt";
            ((System.Windows.Forms.Control)lblAuxDiffVolt).Size = new System.Drawing.Size(68, 18);
            ((System.Windows.Forms.Control)lblAuxDiffVolt).TabIndex = 31;
            ((System.Windows.Forms.Control)lblAuxDiffVolt).Text = "辅助电压差";
            // 
            // lblMainAuxDiffVoltUnit
            // 
            ((System.Windows.Forms.Control)lblMainAuxDiffVoltUnit).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblMainAuxDiffVoltUnit).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblMainAuxDiffVoltUnit).Location = new System.Drawing.Point(245, 72);
            ((System.Windows.Forms.Control)lblMainAuxDiffVoltUnit).Name = "lblMainAuxDiffVoltUnit";
            ((System.Windows.Forms.Control)lblMainAuxDiffVoltUnit).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lblMainAuxDiffVoltUnit).TabIndex = 27;
            ((System.Windows.Forms.Control)lblMainAuxDiffVoltUnit).Text = "mV";
            // 
            // txtMainAuxDiffVolt
            // 
            ((System.Windows.Forms.Control)txtMainAuxDiffVolt).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtMainAuxDiffVolt).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtMainAuxDiffVolt).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtMainAuxDiffVolt).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtMainAuxDiffVolt).Location = new System.Drawing.Point(167, 69);
            ((System.Windows.Forms.TextBoxBase)txtMainAuxDiffVolt).MaxLength = 7;
            ((System.Windows.Forms.Control)txtMainAuxDiffVolt).Name = "txtMainAuxDiffVolt";
            ((System.Windows.Forms.Control)txtMainAuxDiffVolt).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtMainAuxDiffVolt).TabIndex = 26;
            txtMainAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtMainAuxDiffVolt.TextEncode")));
            txtMainAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblMainAuxDiffVolt
            // 
            ((System.Windows.Forms.Control)lblMainAuxDiffVolt).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblMainAuxDiffVolt).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblMainAuxDiffVolt).Location = new System.Drawing.Point(18, 72);
            ((System.Windows.Forms.Control)lblMainAuxDiffVolt).Name = "lblMainAuxDiffVolt";
            ((System.Windows.Forms.Control)lblMainAuxDiffVolt).Size = new System.Drawing.Size(44, 18);
            ((System.Windows.Forms.Control)lblMainAuxDiffVolt).TabIndex = 28;
            ((System.Windows.Forms.Control)lblMainAuxDiffVolt).Text = "主辅差";
            // 
            // labCycleIRUnit
            // 
            ((System.Windows.Forms.Control)labCycleIRUnit).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)labCycleIRUnit).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)labCycleIRUnit).Location = new System.Drawing.Point(245, 18);
            ((System.Windows.Forms.Control)labCycleIRUnit).Name = "labCycleIRUnit";
            ((System.Windows.Forms.Control)labCycleIRUnit).Size = new System.Drawing.Size(25, 16);
            ((System.Windows.Forms.Control)labCycleIRUnit).TabIndex = 17;
            ((System.Windows.Forms.Control)labCycleIRUnit).Text = "mΩ";
            // 
            // txtCycleIR
            // 
            ((System.Windows.Forms.Control)txtCycleIR).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtCycleIR).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtCycleIR).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtCycleIR).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtCycleIR).Location = new System.Drawing.Point(167, 14);
            ((System.Windows.Forms.TextBoxBase)txtCycleIR).MaxLength = 7;
            ((System.Windows.Forms.Control)txtCycleIR).Name = "txtCycleIR";
            ((System.Windows.Forms.Control)txtCycleIR).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtCycleIR).TabIndex = 1;
            txtCycleIR.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCycleIR.TextEncode")));
            txtCycleIR.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCycleIRValue
            // 
            ((System.Windows.Forms.Control)lblCycleIRValue).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCycleIRValue).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCycleIRValue).Location = new System.Drawing.Point(18, 17);
            ((System.Windows.Forms.Control)lblCycleIRValue).Name = "lblCycleIRValue";
            ((System.Windows.Forms.Control)lblCycleIRValue).Size = new System.Drawing.Size(44, 18);
            ((System.Windows.Forms.Control)lblCycleIRValue).TabIndex = 25;
            ((System.Windows.Forms.Control)lblCycleIRValue).Text = "阻抗值";
            // 
            // panelDelayProtection
            // 
            panelDelayProtection.Controls.Add(lblDelayProtection);
            panelDelayProtection.Controls.Add(grpDelayProtection);
            panelDelayProtection.Dock = System.Windows.Forms.DockStyle.Top;
            panelDelayProtection.Location = new System.Drawing.Point(0, 520);
            panelDelayProtection.Name = "panelDelayProtection";
            panelDelayProtection.Size = new System.Drawing.Size(683, 85);
            panelDelayProtection.TabIndex = 81;
            // 
            // lblDelayProtection
            // 
            ((System.Windows.Forms.Control)lblDelayProtection).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblDelayProtection).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblDelayProtection).Location = new System.Drawing.Point(19, 5);
            ((System.Windows.Forms.Control)lblDelayProtection).Name = "lblDelayProtection";
            ((System.Windows.Forms.Control)lblDelayProtection).Size = new System.Drawing.Size(56, 18);
            ((System.Windows.Forms.Control)lblDelayProtection).TabIndex = 52;
            ((System.Windows.Forms.Control)lblDelayProtection).Text = "延时保护";
            // 
            // grpDelayProtection
            // 
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)grpDelayProtection).Controls.Add(lbldelayMainAuxL);
            ((System.Windows.Forms.Control)grpDelayProtection).Controls.Add(txtdelayMainAux);
            ((System.Windows.Forms.Control)grpDelayProtection).Controls.Add(lbldelayMainAux);
            ((System.Windows.Forms.Control)grpDelayProtection).Controls.Add(checkBoxFirstStepEnable);
            ((System.Windows.Forms.Control)grpDelayProtection).Controls.Add(lbldelayStepL);
            ((System.Windows.Forms.Control)grpDelayProtection).Controls.Add(txtdelayStep);
            ((System.Windows.Forms.Control)grpDelayProtection).Controls.Add(lbldelayStep);
            grpDelayProtection.DisabledBackColor = System.Drawing.Color.Empty;
            grpDelayProtection.DrawTitleBox = false;
            ((System.Windows.Forms.Control)grpDelayProtection).Location = new System.Drawing.Point(5, 14);
            ((System.Windows.Forms.Control)grpDelayProtection).Name = "grpDelayProtection";
            ((System.Windows.Forms.Control)grpDelayProtection).Size = new System.Drawing.Size(649, 64);
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)grpDelayProtection).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)grpDelayProtection).TabIndex = 51;
            // 
            // lbldelayMainAuxL
            // 
            ((System.Windows.Forms.Control)lbldelayMainAuxL).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lbldelayMainAuxL).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lbldelayMainAuxL).Location = new System.Drawing.Point(546, 30);
            ((System.Windows.Forms.Control)lbldelayMainAuxL).Name = "lbldelayMainAuxL";
            ((System.Windows.Forms.Control)lbldelayMainAuxL).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lbldelayMainAuxL).TabIndex = 27;
            ((System.Windows.Forms.Control)lbldelayMainAuxL).Text = "ms";
            // 
            // txtdelayMainAux
            // 
            ((System.Windows.Forms.Control)txtdelayMainAux).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtdelayMainAux).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtdelayMainAux).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtdelayMainAux).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtdelayMainAux).Location = new System.Drawing.Point(465, 28);
            ((System.Windows.Forms.TextBoxBase)txtdelayMainAux).MaxLength = 7;
            ((System.Windows.Forms.Control)txtdelayMainAux).Name = "txtdelayMainAux";
            ((System.Windows.Forms.Control)txtdelayMainAux).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtdelayMainAux).TabIndex = 26;
            txtdelayMainAux.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtdelayMainAux.TextEncode")));
            txtdelayMainAux.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lbldelayMainAux
            // 
            ((System.Windows.Forms.Control)lbldelayMainAux).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lbldelayMainAux).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lbldelayMainAux).Location = new System.Drawing.Point(332, 30);
            ((System.Windows.Forms.Control)lbldelayMainAux).Name = "lbldelayMainAux";
            ((System.Windows.Forms.Control)lbldelayMainAux).Size = new System.Drawing.Size(56, 18);
            ((System.Windows.Forms.Control)lbldelayMainAux).TabIndex = 28;
            ((System.Windows.Forms.Control)lbldelayMainAux).Text = "主辅延时";
            // 
            // checkBoxFirstStepEnable
            // 
            ((System.Windows.Forms.Control)checkBoxFirstStepEnable).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)checkBoxFirstStepEnable).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)checkBoxFirstStepEnable).Location = new System.Drawing.Point(18, 9);
            ((System.Windows.Forms.Control)checkBoxFirstStepEnable).Name = "checkBoxFirstStepEnable";
            ((System.Windows.Forms.Control)checkBoxFirstStepEnable).Size = new System.Drawing.Size(138, 18);
            ((DevComponents.DotNetBar.BaseItemControl)checkBoxFirstStepEnable).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ((System.Windows.Forms.Control)checkBoxFirstStepEnable).TabIndex = 18;
            ((System.Windows.Forms.Control)checkBoxFirstStepEnable).Text = "首工步时该参数有效";
            // 
            // lbldelayStepL
            // 
            ((System.Windows.Forms.Control)lbldelayStepL).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lbldelayStepL).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lbldelayStepL).Location = new System.Drawing.Point(245, 33);
            ((System.Windows.Forms.Control)lbldelayStepL).Name = "lbldelayStepL";
            ((System.Windows.Forms.Control)lbldelayStepL).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lbldelayStepL).TabIndex = 17;
            ((System.Windows.Forms.Control)lbldelayStepL).Text = "ms";
            // 
            // txtdelayStep
            // 
            ((System.Windows.Forms.Control)txtdelayStep).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtdelayStep).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtdelayStep).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtdelayStep).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtdelayStep).Location = new System.Drawing.Point(167, 30);
            ((System.Windows.Forms.TextBoxBase)txtdelayStep).MaxLength = 7;
            ((System.Windows.Forms.Control)txtdelayStep).Name = "txtdelayStep";
            ((System.Windows.Forms.Control)txtdelayStep).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtdelayStep).TabIndex = 1;
            txtdelayStep.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtdelayStep.TextEncode")));
            txtdelayStep.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lbldelayStep
            // 
            ((System.Windows.Forms.Control)lbldelayStep).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lbldelayStep).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lbldelayStep).Location = new System.Drawing.Point(18, 33);
            ((System.Windows.Forms.Control)lbldelayStep).Name = "lbldelayStep";
            ((System.Windows.Forms.Control)lbldelayStep).Size = new System.Drawing.Size(56, 18);
            ((System.Windows.Forms.Control)lbldelayStep).TabIndex = 25;
            ((System.Windows.Forms.Control)lbldelayStep).Text = "工步延时";
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.SystemColors.Control;
            panel2.Controls.Add(label1);
            panel2.Controls.Add(lblCCDChgCurrPrt);
            panel2.Controls.Add(lblCCDChgVoltDescend);
            panel2.Controls.Add(lblCCDChgVoltWave);
            panel2.Controls.Add(groupBoxCCDChgCurrPrt);
            panel2.Controls.Add(lblCurrSave);
            panel2.Controls.Add(groupCCDChgVoltDescend);
            panel2.Controls.Add(groupPanelCurrSafe);
            panel2.Controls.Add(groupCCDChgVoltWave);
            panel2.Controls.Add(lblTempWorkRise);
            panel2.Controls.Add(groupCCDChgVoltPrt);
            panel2.Controls.Add(lblPressWorkRise);
            panel2.Controls.Add(groupPressWorkRise);
            panel2.Controls.Add(groupTempWorkRise);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(683, 520);
            panel2.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(606, 592);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(29, 12);
            label1.TabIndex = 71;
            label1.Text = "    ";
            // 
            // lblCCDChgCurrPrt
            // 
            ((System.Windows.Forms.Control)lblCCDChgCurrPrt).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgCurrPrt).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCCDChgCurrPrt).Location = new System.Drawing.Point(15, 5);
            ((System.Windows.Forms.Control)lblCCDChgCurrPrt).Name = "lblCCDChgCurrPrt";
            ((System.Windows.Forms.Control)lblCCDChgCurrPrt).Size = new System.Drawing.Size(81, 18);
            ((System.Windows.Forms.Control)lblCCDChgCurrPrt).TabIndex = 32;
            ((System.Windows.Forms.Control)lblCCDChgCurrPrt).Text = "电流超差保护";
            // 
            // lblCCDChgVoltDescend
            // 
            ((System.Windows.Forms.Control)lblCCDChgVoltDescend).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgVoltDescend).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCCDChgVoltDescend).Location = new System.Drawing.Point(15, 91);
            ((System.Windows.Forms.Control)lblCCDChgVoltDescend).Name = "lblCCDChgVoltDescend";
            ((System.Windows.Forms.Control)lblCCDChgVoltDescend).Size = new System.Drawing.Size(105, 18);
            ((System.Windows.Forms.Control)lblCCDChgVoltDescend).TabIndex = 33;
            ((System.Windows.Forms.Control)lblCCDChgVoltDescend).Text = "放电电压下降速率";
            // 
            // lblCCDChgVoltWave
            // 
            ((System.Windows.Forms.Control)lblCCDChgVoltWave).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgVoltWave).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCCDChgVoltWave).Location = new System.Drawing.Point(15, 220);
            ((System.Windows.Forms.Control)lblCCDChgVoltWave).Name = "lblCCDChgVoltWave";
            ((System.Windows.Forms.Control)lblCCDChgVoltWave).Size = new System.Drawing.Size(93, 18);
            ((System.Windows.Forms.Control)lblCCDChgVoltWave).TabIndex = 34;
            ((System.Windows.Forms.Control)lblCCDChgVoltWave).Text = "电压上升异常点";
            // 
            // groupBoxCCDChgCurrPrt
            // 
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Controls.Add(lblErrRange);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Controls.Add(lblErrCountValue);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Controls.Add(labelX3);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Controls.Add(txtErrRange);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Controls.Add(txtErrCountValue);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Controls.Add(lblCCDChgCurrPercent);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Controls.Add(lblCVDChgCurrAbs);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Controls.Add(lblCCDChgUnitCurrPercent);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Controls.Add(txtCCDChgCurrPercent);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Controls.Add(lblCCDChgUnitCurrAbs);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Controls.Add(txtCCDChgCurrAbs);
            groupBoxCCDChgCurrPrt.DisabledBackColor = System.Drawing.Color.Empty;
            groupBoxCCDChgCurrPrt.DrawTitleBox = false;
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Location = new System.Drawing.Point(3, 13);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Name = "groupBoxCCDChgCurrPrt";
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).Size = new System.Drawing.Size(649, 72);
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)groupBoxCCDChgCurrPrt).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).TabIndex = 12;
            // 
            // lblErrRange
            // 
            ((DevComponents.DotNetBar.BaseItemControl)lblErrRange).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblErrRange).Location = new System.Drawing.Point(346, 37);
            ((System.Windows.Forms.Control)lblErrRange).Name = "lblErrRange";
            ((System.Windows.Forms.Control)lblErrRange).Size = new System.Drawing.Size(157, 26);
            ((System.Windows.Forms.Control)lblErrRange).TabIndex = 32;
            ((System.Windows.Forms.Control)lblErrRange).Text = "异常判断区间 >=";
            lblErrRange.WordWrap = true;
            // 
            // lblErrCountValue
            // 
            ((DevComponents.DotNetBar.BaseItemControl)lblErrCountValue).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblErrCountValue).Location = new System.Drawing.Point(22, 38);
            ((System.Windows.Forms.Control)lblErrCountValue).Name = "lblErrCountValue";
            ((System.Windows.Forms.Control)lblErrCountValue).Size = new System.Drawing.Size(170, 22);
            ((System.Windows.Forms.Control)lblErrCountValue).TabIndex = 31;
            ((System.Windows.Forms.Control)lblErrCountValue).Text = "异常个数值 >=";
            // 
            // labelX3
            // 
            ((System.Windows.Forms.Control)labelX3).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)labelX3).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)labelX3).Location = new System.Drawing.Point(585, 40);
            ((System.Windows.Forms.Control)labelX3).Name = "labelX3";
            ((System.Windows.Forms.Control)labelX3).Size = new System.Drawing.Size(13, 16);
            ((System.Windows.Forms.Control)labelX3).TabIndex = 30;
            ((System.Windows.Forms.Control)labelX3).Text = "s";
            // 
            // txtErrRange
            // 
            ((System.Windows.Forms.Control)txtErrRange).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtErrRange).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtErrRange).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtErrRange).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtErrRange).Location = new System.Drawing.Point(509, 37);
            txtErrRange.Max = 10D;
            ((System.Windows.Forms.Control)txtErrRange).Name = "txtErrRange";
            ((System.Windows.Forms.Control)txtErrRange).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtErrRange).TabIndex = 28;
            txtErrRange.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtErrRange.TextEncode")));
            txtErrRange.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // txtErrCountValue
            // 
            ((System.Windows.Forms.Control)txtErrCountValue).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtErrCountValue).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtErrCountValue).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtErrCountValue).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtErrCountValue).Location = new System.Drawing.Point(198, 37);
            txtErrCountValue.Max = 100D;
            ((System.Windows.Forms.TextBoxBase)txtErrCountValue).MaxLength = 7;
            ((System.Windows.Forms.Control)txtErrCountValue).Name = "txtErrCountValue";
            ((System.Windows.Forms.Control)txtErrCountValue).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtErrCountValue).TabIndex = 27;
            txtErrCountValue.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtErrCountValue.TextEncode")));
            txtErrCountValue.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            // 
            // lblCCDChgCurrPercent
            // 
            ((System.Windows.Forms.Control)lblCCDChgCurrPercent).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgCurrPercent).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCCDChgCurrPercent).Location = new System.Drawing.Point(345, 12);
            ((System.Windows.Forms.Control)lblCCDChgCurrPercent).Name = "lblCCDChgCurrPercent";
            ((System.Windows.Forms.Control)lblCCDChgCurrPercent).Size = new System.Drawing.Size(87, 18);
            ((System.Windows.Forms.Control)lblCCDChgCurrPercent).TabIndex = 26;
            ((System.Windows.Forms.Control)lblCCDChgCurrPercent).Text = "百分比设置 >=";
            // 
            // lblCVDChgCurrAbs
            // 
            ((System.Windows.Forms.Control)lblCVDChgCurrAbs).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCVDChgCurrAbs).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCVDChgCurrAbs).Location = new System.Drawing.Point(21, 12);
            ((System.Windows.Forms.Control)lblCVDChgCurrAbs).Name = "lblCVDChgCurrAbs";
            ((System.Windows.Forms.Control)lblCVDChgCurrAbs).Size = new System.Drawing.Size(99, 18);
            ((System.Windows.Forms.Control)lblCVDChgCurrAbs).TabIndex = 25;
            ((System.Windows.Forms.Control)lblCVDChgCurrAbs).Text = "绝对值设置 >= ";
            // 
            // lblCCDChgUnitCurrPercent
            // 
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrPercent).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgUnitCurrPercent).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrPercent).Location = new System.Drawing.Point(584, 12);
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrPercent).Name = "lblCCDChgUnitCurrPercent";
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrPercent).Size = new System.Drawing.Size(13, 16);
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrPercent).TabIndex = 20;
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrPercent).Text = "%";
            // 
            // txtCCDChgCurrPercent
            // 
            ((System.Windows.Forms.Control)txtCCDChgCurrPercent).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtCCDChgCurrPercent).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtCCDChgCurrPercent).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtCCDChgCurrPercent).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtCCDChgCurrPercent).Location = new System.Drawing.Point(508, 9);
            txtCCDChgCurrPercent.Max = 100D;
            ((System.Windows.Forms.Control)txtCCDChgCurrPercent).Name = "txtCCDChgCurrPercent";
            ((System.Windows.Forms.Control)txtCCDChgCurrPercent).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtCCDChgCurrPercent).TabIndex = 2;
            txtCCDChgCurrPercent.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCDChgCurrPercent.TextEncode")));
            txtCCDChgCurrPercent.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCCDChgUnitCurrAbs
            // 
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrAbs).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgUnitCurrAbs).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrAbs).Location = new System.Drawing.Point(272, 12);
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrAbs).Name = "lblCCDChgUnitCurrAbs";
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrAbs).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrAbs).TabIndex = 17;
            ((System.Windows.Forms.Control)lblCCDChgUnitCurrAbs).Text = "mA";
            // 
            // txtCCDChgCurrAbs
            // 
            ((System.Windows.Forms.Control)txtCCDChgCurrAbs).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtCCDChgCurrAbs).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtCCDChgCurrAbs).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtCCDChgCurrAbs).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtCCDChgCurrAbs).Location = new System.Drawing.Point(197, 9);
            ((System.Windows.Forms.TextBoxBase)txtCCDChgCurrAbs).MaxLength = 7;
            ((System.Windows.Forms.Control)txtCCDChgCurrAbs).Name = "txtCCDChgCurrAbs";
            ((System.Windows.Forms.Control)txtCCDChgCurrAbs).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtCCDChgCurrAbs).TabIndex = 1;
            txtCCDChgCurrAbs.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCDChgCurrAbs.TextEncode")));
            txtCCDChgCurrAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCurrSave
            // 
            ((System.Windows.Forms.Control)lblCurrSave).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCurrSave).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCurrSave).Location = new System.Drawing.Point(15, 457);
            ((System.Windows.Forms.Control)lblCurrSave).Name = "lblCurrSave";
            ((System.Windows.Forms.Control)lblCurrSave).Size = new System.Drawing.Size(278, 18);
            ((System.Windows.Forms.Control)lblCurrSave).TabIndex = 48;
            ((System.Windows.Forms.Control)lblCurrSave).Text = "异常电流保护(所有通道进入保护状态并执行断电)";
            // 
            // groupCCDChgVoltDescend
            // 
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)groupCCDChgVoltDescend).Controls.Add(dataGridViewCCDChgVoltDescend);
            groupCCDChgVoltDescend.DisabledBackColor = System.Drawing.Color.Empty;
            groupCCDChgVoltDescend.DrawTitleBox = false;
            ((System.Windows.Forms.Control)groupCCDChgVoltDescend).Location = new System.Drawing.Point(3, 100);
            ((System.Windows.Forms.Control)groupCCDChgVoltDescend).Name = "groupCCDChgVoltDescend";
            ((System.Windows.Forms.Control)groupCCDChgVoltDescend).Size = new System.Drawing.Size(649, 116);
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltDescend).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)groupCCDChgVoltDescend).TabIndex = 13;
            // 
            // dataGridViewCCDChgVoltDescend
            // 
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).AllowUserToAddRows = false;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).AllowUserToResizeRows = false;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).BackgroundColor = System.Drawing.Color.FromArgb(240, 240, 240);
            ((CommonCtrl.DataGridViewNF)dataGridViewCCDChgVoltDescend).bIntervalColor = false;
            ((CommonCtrl.DataGridViewNF)dataGridViewCCDChgVoltDescend).bNeedDisableGray = false;
            ((CommonCtrl.DataGridViewNF)dataGridViewCCDChgVoltDescend).bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colCCDChgVoltDescendIndex, colCCDChgVoltDescendVoltL, colCCDChgVoltDescendVoltH, colCCDChgVoltDescendTime, colCCDChgVoltDescendOperator, colCCDChgVoltDescendDV, colCCDChgVoltDescendFill });
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).DefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCCDChgVoltDescend.EnableCellValueChanged = true;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).EnableHeadersVisualStyles = false;
            ((System.Windows.Forms.Control)dataGridViewCCDChgVoltDescend).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            ((System.Windows.Forms.Control)dataGridViewCCDChgVoltDescend).Location = new System.Drawing.Point(7, 10);
            ((System.Windows.Forms.Control)dataGridViewCCDChgVoltDescend).Name = "dataGridViewCCDChgVoltDescend";
            dataGridViewCCDChgVoltDescend.ReDrawHead = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).RowHeadersVisible = false;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).RowTemplate.Height = 23;
            ((System.Windows.Forms.Control)dataGridViewCCDChgVoltDescend).Size = new System.Drawing.Size(632, 93);
            ((System.Windows.Forms.Control)dataGridViewCCDChgVoltDescend).TabIndex = 0;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltDescend).CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(dataGridViewCCDChgVoltDescend_CellValidating);
            // 
            // colCCDChgVoltDescendIndex
            // 
            colCCDChgVoltDescendIndex.HeaderText = "段号";
            colCCDChgVoltDescendIndex.Name = "colCCDChgVoltDescendIndex";
            colCCDChgVoltDescendIndex.ReadOnly = true;
            colCCDChgVoltDescendIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCCDChgVoltDescendIndex.Width = 85;
            // 
            // colCCDChgVoltDescendVoltL
            // 
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendVoltL).HeaderText = "电压下限(mV)";
            colCCDChgVoltDescendVoltL.Max = 9999999D;
            colCCDChgVoltDescendVoltL.Min = -9999999D;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendVoltL).Name = "colCCDChgVoltDescendVoltL";
            ((System.Windows.Forms.DataGridViewBand)colCCDChgVoltDescendVoltL).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colCCDChgVoltDescendVoltL).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCCDChgVoltDescendVoltL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendVoltL).Width = 95;
            // 
            // colCCDChgVoltDescendVoltH
            // 
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendVoltH).HeaderText = "电压上限(mV)";
            colCCDChgVoltDescendVoltH.Max = 9999999D;
            colCCDChgVoltDescendVoltH.Min = -9999999D;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendVoltH).Name = "colCCDChgVoltDescendVoltH";
            ((System.Windows.Forms.DataGridViewBand)colCCDChgVoltDescendVoltH).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colCCDChgVoltDescendVoltH).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCCDChgVoltDescendVoltH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendVoltH).Width = 95;
            // 
            // colCCDChgVoltDescendTime
            // 
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendTime).HeaderText = "时间间隔(ms)";
            colCCDChgVoltDescendTime.Max = 9999999D;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendTime).Name = "colCCDChgVoltDescendTime";
            ((System.Windows.Forms.DataGridViewBand)colCCDChgVoltDescendTime).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colCCDChgVoltDescendTime).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCCDChgVoltDescendTime.TextInputType = CommonCtrl.LimitTextBox.InputType.Time;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendTime).Width = 120;
            // 
            // colCCDChgVoltDescendOperator
            // 
            colCCDChgVoltDescendOperator.DropDownHeight = 106;
            colCCDChgVoltDescendOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            colCCDChgVoltDescendOperator.DropDownWidth = 121;
            colCCDChgVoltDescendOperator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendOperator).HeaderText = "<=或>=";
            colCCDChgVoltDescendOperator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            colCCDChgVoltDescendOperator.IntegralHeight = false;
            colCCDChgVoltDescendOperator.ItemHeight = 16;
            colCCDChgVoltDescendOperator.Items.AddRange(new object[] { " ", ">=", "<=" });
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendOperator).Name = "colCCDChgVoltDescendOperator";
            ((System.Windows.Forms.DataGridViewBand)colCCDChgVoltDescendOperator).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colCCDChgVoltDescendOperator.RightToLeft = System.Windows.Forms.RightToLeft.No;
            colCCDChgVoltDescendOperator.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCCDChgVoltDescendDV
            // 
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendDV).HeaderText = "△V(mV)";
            colCCDChgVoltDescendDV.Max = 9999999D;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendDV).Name = "colCCDChgVoltDescendDV";
            ((System.Windows.Forms.DataGridViewBand)colCCDChgVoltDescendDV).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colCCDChgVoltDescendDV).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCCDChgVoltDescendDV.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltDescendDV).Width = 120;
            // 
            // colCCDChgVoltDescendFill
            // 
            colCCDChgVoltDescendFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colCCDChgVoltDescendFill.HeaderText = "";
            colCCDChgVoltDescendFill.Name = "colCCDChgVoltDescendFill";
            colCCDChgVoltDescendFill.ReadOnly = true;
            colCCDChgVoltDescendFill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupPanelCurrSafe
            // 
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)groupPanelCurrSafe).Controls.Add(checkBoxCurrSave);
            groupPanelCurrSafe.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanelCurrSafe.DrawTitleBox = false;
            ((System.Windows.Forms.Control)groupPanelCurrSafe).Location = new System.Drawing.Point(3, 462);
            ((System.Windows.Forms.Control)groupPanelCurrSafe).Name = "groupPanelCurrSafe";
            ((System.Windows.Forms.Control)groupPanelCurrSafe).Size = new System.Drawing.Size(649, 44);
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)groupPanelCurrSafe).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)groupPanelCurrSafe).TabIndex = 47;
            // 
            // checkBoxCurrSave
            // 
            ((System.Windows.Forms.Control)checkBoxCurrSave).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)checkBoxCurrSave).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)checkBoxCurrSave).Location = new System.Drawing.Point(21, 13);
            ((System.Windows.Forms.Control)checkBoxCurrSave).Name = "checkBoxCurrSave";
            ((System.Windows.Forms.Control)checkBoxCurrSave).Size = new System.Drawing.Size(101, 18);
            ((DevComponents.DotNetBar.BaseItemControl)checkBoxCurrSave).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ((System.Windows.Forms.Control)checkBoxCurrSave).TabIndex = 21;
            ((System.Windows.Forms.Control)checkBoxCurrSave).Text = "电流为正数时";
            // 
            // groupCCDChgVoltWave
            // 
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)groupCCDChgVoltWave).Controls.Add(dataGridViewCCDChgVoltWave);
            groupCCDChgVoltWave.DisabledBackColor = System.Drawing.Color.Empty;
            groupCCDChgVoltWave.DrawTitleBox = false;
            ((System.Windows.Forms.Control)groupCCDChgVoltWave).Location = new System.Drawing.Point(3, 227);
            ((System.Windows.Forms.Control)groupCCDChgVoltWave).Name = "groupCCDChgVoltWave";
            ((System.Windows.Forms.Control)groupCCDChgVoltWave).Size = new System.Drawing.Size(649, 116);
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltWave).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)groupCCDChgVoltWave).TabIndex = 14;
            // 
            // dataGridViewCCDChgVoltWave
            // 
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).AllowUserToAddRows = false;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).AllowUserToResizeRows = false;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).BackgroundColor = System.Drawing.Color.FromArgb(240, 240, 240);
            ((CommonCtrl.DataGridViewNF)dataGridViewCCDChgVoltWave).bIntervalColor = false;
            ((CommonCtrl.DataGridViewNF)dataGridViewCCDChgVoltWave).bNeedDisableGray = false;
            ((CommonCtrl.DataGridViewNF)dataGridViewCCDChgVoltWave).bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colCCDChgVoltWaveIndex, colCCDChgVoltWaveCapL, colCCDChgVoltWaveCapH, colCCDChgVoltWaveTime, colCCDChgVoltWaveAbs, colCCDChgVoltWaveErrCount, colCCDChgVoltWaveFill });
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).DefaultCellStyle = dataGridViewCellStyle5;
            dataGridViewCCDChgVoltWave.EnableCellValueChanged = true;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).EnableHeadersVisualStyles = false;
            ((System.Windows.Forms.Control)dataGridViewCCDChgVoltWave).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            ((System.Windows.Forms.Control)dataGridViewCCDChgVoltWave).Location = new System.Drawing.Point(5, 13);
            ((System.Windows.Forms.Control)dataGridViewCCDChgVoltWave).Name = "dataGridViewCCDChgVoltWave";
            dataGridViewCCDChgVoltWave.ReDrawHead = false;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).RowHeadersVisible = false;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).RowTemplate.Height = 23;
            ((System.Windows.Forms.Control)dataGridViewCCDChgVoltWave).Size = new System.Drawing.Size(634, 93);
            ((System.Windows.Forms.Control)dataGridViewCCDChgVoltWave).TabIndex = 1;
            ((System.Windows.Forms.DataGridView)dataGridViewCCDChgVoltWave).CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(dataGridViewCCDChgVoltWave_CellValidating);
            // 
            // colCCDChgVoltWaveIndex
            // 
            colCCDChgVoltWaveIndex.HeaderText = "段号";
            colCCDChgVoltWaveIndex.Name = "colCCDChgVoltWaveIndex";
            colCCDChgVoltWaveIndex.ReadOnly = true;
            colCCDChgVoltWaveIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCCDChgVoltWaveIndex.Width = 85;
            // 
            // colCCDChgVoltWaveCapL
            // 
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveCapL).HeaderText = "容量下限(mAh)";
            colCCDChgVoltWaveCapL.Max = 9999999D;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveCapL).Name = "colCCDChgVoltWaveCapL";
            ((System.Windows.Forms.DataGridViewBand)colCCDChgVoltWaveCapL).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colCCDChgVoltWaveCapL).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCCDChgVoltWaveCapL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveCapL).Width = 95;
            // 
            // colCCDChgVoltWaveCapH
            // 
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveCapH).HeaderText = "容量上限(mAh)";
            colCCDChgVoltWaveCapH.Max = 9999999D;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveCapH).Name = "colCCDChgVoltWaveCapH";
            ((System.Windows.Forms.DataGridViewBand)colCCDChgVoltWaveCapH).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colCCDChgVoltWaveCapH).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCCDChgVoltWaveCapH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveCapH).Width = 95;
            // 
            // colCCDChgVoltWaveTime
            // 
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveTime).HeaderText = "时间间隔";
            colCCDChgVoltWaveTime.Max = 9999999D;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveTime).Name = "colCCDChgVoltWaveTime";
            ((System.Windows.Forms.DataGridViewBand)colCCDChgVoltWaveTime).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colCCDChgVoltWaveTime).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCCDChgVoltWaveTime.TextInputType = CommonCtrl.LimitTextBox.InputType.Time;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveTime).Width = 120;
            // 
            // colCCDChgVoltWaveAbs
            // 
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveAbs).HeaderText = "绝对值(mV)";
            colCCDChgVoltWaveAbs.Max = 9999999D;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveAbs).Name = "colCCDChgVoltWaveAbs";
            ((System.Windows.Forms.DataGridViewBand)colCCDChgVoltWaveAbs).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colCCDChgVoltWaveAbs).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCCDChgVoltWaveAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // colCCDChgVoltWaveErrCount
            // 
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveErrCount).HeaderText = "异常点个数";
            colCCDChgVoltWaveErrCount.Max = 10D;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveErrCount).Name = "colCCDChgVoltWaveErrCount";
            ((System.Windows.Forms.DataGridViewBand)colCCDChgVoltWaveErrCount).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridViewTextBoxColumn)colCCDChgVoltWaveErrCount).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colCCDChgVoltWaveErrCount.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            ((System.Windows.Forms.DataGridViewColumn)colCCDChgVoltWaveErrCount).Width = 120;
            // 
            // colCCDChgVoltWaveFill
            // 
            colCCDChgVoltWaveFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colCCDChgVoltWaveFill.HeaderText = "";
            colCCDChgVoltWaveFill.Name = "colCCDChgVoltWaveFill";
            colCCDChgVoltWaveFill.ReadOnly = true;
            colCCDChgVoltWaveFill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblTempWorkRise
            // 
            ((System.Windows.Forms.Control)lblTempWorkRise).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblTempWorkRise).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblTempWorkRise).Location = new System.Drawing.Point(15, 401);
            ((System.Windows.Forms.Control)lblTempWorkRise).Name = "lblTempWorkRise";
            ((System.Windows.Forms.Control)lblTempWorkRise).Size = new System.Drawing.Size(105, 18);
            ((System.Windows.Forms.Control)lblTempWorkRise).TabIndex = 38;
            ((System.Windows.Forms.Control)lblTempWorkRise).Text = "温度忙时突升(T4)";
            // 
            // groupCCDChgVoltPrt
            // 
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).Controls.Add(lblCCDChgVoltL);
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).Controls.Add(lblCCDChgVoltPrt);
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).Controls.Add(lblCCDChgUnitVoltL);
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).Controls.Add(txtCCDChgVoltL);
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).Controls.Add(lblCCDChgUnitVoltPrt);
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).Controls.Add(txtCCDChgVoltAbs);
            groupCCDChgVoltPrt.DisabledBackColor = System.Drawing.Color.Empty;
            groupCCDChgVoltPrt.DrawTitleBox = false;
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).Location = new System.Drawing.Point(3, 347);
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).Name = "groupCCDChgVoltPrt";
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).Size = new System.Drawing.Size(649, 51);
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)groupCCDChgVoltPrt).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).TabIndex = 15;
            // 
            // lblCCDChgVoltL
            // 
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgVoltL).AntiAlias = false;
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgVoltL).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCCDChgVoltL).Location = new System.Drawing.Point(344, 6);
            ((System.Windows.Forms.Control)lblCCDChgVoltL).Name = "lblCCDChgVoltL";
            ((System.Windows.Forms.Control)lblCCDChgVoltL).Size = new System.Drawing.Size(157, 33);
            ((System.Windows.Forms.Control)lblCCDChgVoltL).TabIndex = 31;
            ((System.Windows.Forms.Control)lblCCDChgVoltL).Text = "过放保护<=";
            lblCCDChgVoltL.WordWrap = true;
            // 
            // lblCCDChgVoltPrt
            // 
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgVoltPrt).AntiAlias = false;
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgVoltPrt).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCCDChgVoltPrt).Location = new System.Drawing.Point(21, 6);
            ((System.Windows.Forms.Control)lblCCDChgVoltPrt).Name = "lblCCDChgVoltPrt";
            ((System.Windows.Forms.Control)lblCCDChgVoltPrt).Size = new System.Drawing.Size(170, 33);
            ((System.Windows.Forms.Control)lblCCDChgVoltPrt).TabIndex = 30;
            ((System.Windows.Forms.Control)lblCCDChgVoltPrt).Text = "电压突升绝对值";
            lblCCDChgVoltPrt.WordWrap = true;
            // 
            // lblCCDChgUnitVoltL
            // 
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltL).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgUnitVoltL).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltL).Location = new System.Drawing.Point(583, 15);
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltL).Name = "lblCCDChgUnitVoltL";
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltL).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltL).TabIndex = 27;
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltL).Text = "mV";
            // 
            // txtCCDChgVoltL
            // 
            ((System.Windows.Forms.Control)txtCCDChgVoltL).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtCCDChgVoltL).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtCCDChgVoltL).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtCCDChgVoltL).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtCCDChgVoltL).Location = new System.Drawing.Point(507, 10);
            ((System.Windows.Forms.TextBoxBase)txtCCDChgVoltL).MaxLength = 7;
            ((System.Windows.Forms.Control)txtCCDChgVoltL).Name = "txtCCDChgVoltL";
            ((System.Windows.Forms.Control)txtCCDChgVoltL).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtCCDChgVoltL).TabIndex = 26;
            txtCCDChgVoltL.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCDChgVoltL.TextEncode")));
            txtCCDChgVoltL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCCDChgUnitVoltPrt
            // 
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltPrt).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblCCDChgUnitVoltPrt).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltPrt).Location = new System.Drawing.Point(272, 17);
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltPrt).Name = "lblCCDChgUnitVoltPrt";
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltPrt).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltPrt).TabIndex = 17;
            ((System.Windows.Forms.Control)lblCCDChgUnitVoltPrt).Text = "mV";
            // 
            // txtCCDChgVoltAbs
            // 
            ((System.Windows.Forms.Control)txtCCDChgVoltAbs).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtCCDChgVoltAbs).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtCCDChgVoltAbs).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtCCDChgVoltAbs).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtCCDChgVoltAbs).Location = new System.Drawing.Point(197, 13);
            ((System.Windows.Forms.TextBoxBase)txtCCDChgVoltAbs).MaxLength = 7;
            ((System.Windows.Forms.Control)txtCCDChgVoltAbs).Name = "txtCCDChgVoltAbs";
            ((System.Windows.Forms.Control)txtCCDChgVoltAbs).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtCCDChgVoltAbs).TabIndex = 4;
            txtCCDChgVoltAbs.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCDChgVoltAbs.TextEncode")));
            txtCCDChgVoltAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblPressWorkRise
            // 
            ((System.Windows.Forms.Control)lblPressWorkRise).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblPressWorkRise).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblPressWorkRise).Location = new System.Drawing.Point(337, 401);
            ((System.Windows.Forms.Control)lblPressWorkRise).Name = "lblPressWorkRise";
            ((System.Windows.Forms.Control)lblPressWorkRise).Size = new System.Drawing.Size(105, 18);
            ((System.Windows.Forms.Control)lblPressWorkRise).TabIndex = 37;
            ((System.Windows.Forms.Control)lblPressWorkRise).Text = "气压忙时突升(P2)";
            // 
            // groupPressWorkRise
            // 
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)groupPressWorkRise).Controls.Add(lblPressRise);
            ((System.Windows.Forms.Control)groupPressWorkRise).Controls.Add(lblPressRiseUnit);
            ((System.Windows.Forms.Control)groupPressWorkRise).Controls.Add(txtPressRise);
            groupPressWorkRise.DisabledBackColor = System.Drawing.Color.Empty;
            groupPressWorkRise.DrawTitleBox = false;
            ((System.Windows.Forms.Control)groupPressWorkRise).Location = new System.Drawing.Point(324, 409);
            ((System.Windows.Forms.Control)groupPressWorkRise).Name = "groupPressWorkRise";
            ((System.Windows.Forms.Control)groupPressWorkRise).Size = new System.Drawing.Size(328, 45);
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)groupPressWorkRise).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)groupPressWorkRise).TabIndex = 36;
            // 
            // lblPressRise
            // 
            ((System.Windows.Forms.Control)lblPressRise).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblPressRise).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblPressRise).Location = new System.Drawing.Point(24, 13);
            ((System.Windows.Forms.Control)lblPressRise).Name = "lblPressRise";
            ((System.Windows.Forms.Control)lblPressRise).Size = new System.Drawing.Size(99, 18);
            ((System.Windows.Forms.Control)lblPressRise).TabIndex = 24;
            ((System.Windows.Forms.Control)lblPressRise).Text = "真空值突升 >= ";
            // 
            // lblPressRiseUnit
            // 
            ((System.Windows.Forms.Control)lblPressRiseUnit).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblPressRiseUnit).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblPressRiseUnit).Location = new System.Drawing.Point(262, 15);
            ((System.Windows.Forms.Control)lblPressRiseUnit).Name = "lblPressRiseUnit";
            ((System.Windows.Forms.Control)lblPressRiseUnit).Size = new System.Drawing.Size(25, 16);
            ((System.Windows.Forms.Control)lblPressRiseUnit).TabIndex = 20;
            ((System.Windows.Forms.Control)lblPressRiseUnit).Text = "kpa";
            // 
            // txtPressRise
            // 
            ((System.Windows.Forms.Control)txtPressRise).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtPressRise).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtPressRise).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtPressRise).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtPressRise).Location = new System.Drawing.Point(187, 11);
            ((System.Windows.Forms.TextBoxBase)txtPressRise).MaxLength = 7;
            ((System.Windows.Forms.Control)txtPressRise).Name = "txtPressRise";
            ((System.Windows.Forms.Control)txtPressRise).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtPressRise).TabIndex = 11;
            txtPressRise.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPressRise.TextEncode")));
            txtPressRise.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // groupTempWorkRise
            // 
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).CanvasColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            ((System.Windows.Forms.Control)groupTempWorkRise).Controls.Add(lblTempRise);
            ((System.Windows.Forms.Control)groupTempWorkRise).Controls.Add(lblTempRiseUnit);
            ((System.Windows.Forms.Control)groupTempWorkRise).Controls.Add(txtTempRise);
            groupTempWorkRise.DisabledBackColor = System.Drawing.Color.Empty;
            groupTempWorkRise.DrawTitleBox = false;
            ((System.Windows.Forms.Control)groupTempWorkRise).Location = new System.Drawing.Point(3, 409);
            ((System.Windows.Forms.Control)groupTempWorkRise).Name = "groupTempWorkRise";
            ((System.Windows.Forms.Control)groupTempWorkRise).Size = new System.Drawing.Size(315, 45);
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BackColor = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BackColor2 = System.Drawing.SystemColors.Control;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BackColorGradientAngle = 90;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BorderBottomWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BorderLeftWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BorderRightWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.BorderTopWidth = 1;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.CornerDiameter = 4;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((DevComponents.DotNetBar.PanelControl)groupTempWorkRise).StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)groupTempWorkRise).TabIndex = 35;
            // 
            // lblTempRise
            // 
            ((System.Windows.Forms.Control)lblTempRise).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblTempRise).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblTempRise).Location = new System.Drawing.Point(21, 14);
            ((System.Windows.Forms.Control)lblTempRise).Name = "lblTempRise";
            ((System.Windows.Forms.Control)lblTempRise).Size = new System.Drawing.Size(87, 18);
            ((System.Windows.Forms.Control)lblTempRise).TabIndex = 23;
            ((System.Windows.Forms.Control)lblTempRise).Text = "温度突升 >= ";
            // 
            // lblTempRiseUnit
            // 
            ((System.Windows.Forms.Control)lblTempRiseUnit).AutoSize = true;
            ((DevComponents.DotNetBar.BaseItemControl)lblTempRiseUnit).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ((System.Windows.Forms.Control)lblTempRiseUnit).Location = new System.Drawing.Point(272, 17);
            ((System.Windows.Forms.Control)lblTempRiseUnit).Name = "lblTempRiseUnit";
            ((System.Windows.Forms.Control)lblTempRiseUnit).Size = new System.Drawing.Size(19, 16);
            ((System.Windows.Forms.Control)lblTempRiseUnit).TabIndex = 17;
            ((System.Windows.Forms.Control)lblTempRiseUnit).Text = "℃";
            // 
            // txtTempRise
            // 
            ((System.Windows.Forms.Control)txtTempRise).BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            ((System.Windows.Forms.TextBoxBase)txtTempRise).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)txtTempRise).Font = new System.Drawing.Font("微软雅黑", 9F);
            ((System.Windows.Forms.Control)txtTempRise).ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            ((System.Windows.Forms.Control)txtTempRise).Location = new System.Drawing.Point(197, 12);
            ((System.Windows.Forms.TextBoxBase)txtTempRise).MaxLength = 7;
            ((System.Windows.Forms.Control)txtTempRise).Name = "txtTempRise";
            ((System.Windows.Forms.Control)txtTempRise).Size = new System.Drawing.Size(70, 23);
            ((System.Windows.Forms.Control)txtTempRise).TabIndex = 10;
            txtTempRise.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempRise.TextEncode")));
            txtTempRise.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // dataGridViewLimitTextBoxColumn1
            // 
            ((System.Windows.Forms.DataGridViewColumn)dataGridViewLimitTextBoxColumn1).HeaderText = "电流下限";
            ((System.Windows.Forms.DataGridViewColumn)dataGridViewLimitTextBoxColumn1).Name = "dataGridViewLimitTextBoxColumn1";
            ((System.Windows.Forms.DataGridViewTextBoxColumn)dataGridViewLimitTextBoxColumn1).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewLimitTextBoxColumn1.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // dataGridViewLimitTextBoxColumn2
            // 
            ((System.Windows.Forms.DataGridViewColumn)dataGridViewLimitTextBoxColumn2).HeaderText = "电流上限";
            ((System.Windows.Forms.DataGridViewColumn)dataGridViewLimitTextBoxColumn2).Name = "dataGridViewLimitTextBoxColumn2";
            ((System.Windows.Forms.DataGridViewTextBoxColumn)dataGridViewLimitTextBoxColumn2).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewLimitTextBoxColumn2.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // dataGridViewLimitTextBoxColumn3
            // 
            ((System.Windows.Forms.DataGridViewColumn)dataGridViewLimitTextBoxColumn3).AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ((System.Windows.Forms.DataGridViewColumn)dataGridViewLimitTextBoxColumn3).HeaderText = "阻抗值";
            ((System.Windows.Forms.DataGridViewColumn)dataGridViewLimitTextBoxColumn3).Name = "dataGridViewLimitTextBoxColumn3";
            ((System.Windows.Forms.DataGridViewBand)dataGridViewLimitTextBoxColumn3).Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ((System.Windows.Forms.DataGridViewTextBoxColumn)dataGridViewLimitTextBoxColumn3).SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewLimitTextBoxColumn3.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // TelletiaPrtCCDChg
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(700, 529);
            Controls.Add(panelCCDChg);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "TelletiaPrtCCDChg";
            Text = "TelletiaPrtCCDChg";
            ((System.Windows.Forms.Control)panelCCDChg).ResumeLayout(false);
            panel1.ResumeLayout(false);
            panelVoltInspect.ResumeLayout(false);
            panelVoltInspect.PerformLayout();
            ((System.Windows.Forms.Control)groupPanel1).ResumeLayout(false);
            ((System.Windows.Forms.Control)groupPanel1).PerformLayout();
            panelVoltDip.ResumeLayout(false);
            panelVoltDip.PerformLayout();
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).ResumeLayout(false);
            ((System.Windows.Forms.Control)groupCCChgVoltPrt).PerformLayout();
            panelVoltJump.ResumeLayout(false);
            panelVoltJump.PerformLayout();
            ((System.Windows.Forms.Control)groupPanelVoltJump).ResumeLayout(false);
            ((System.Windows.Forms.Control)groupPanelVoltJump).PerformLayout();
            panelCycleIR.ResumeLayout(false);
            panelCycleIR.PerformLayout();
            ((System.Windows.Forms.Control)groupPanelCycleIR).ResumeLayout(false);
            ((System.Windows.Forms.Control)groupPanelCycleIR).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewCycleIR).EndInit();
            panelDelayProtection.ResumeLayout(false);
            panelDelayProtection.PerformLayout();
            ((System.Windows.Forms.Control)grpDelayProtection).ResumeLayout(false);
            ((System.Windows.Forms.Control)grpDelayProtection).PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).ResumeLayout(false);
            ((System.Windows.Forms.Control)groupBoxCCDChgCurrPrt).PerformLayout();
            ((System.Windows.Forms.Control)groupCCDChgVoltDescend).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewCCDChgVoltDescend).EndInit();
            ((System.Windows.Forms.Control)groupPanelCurrSafe).ResumeLayout(false);
            ((System.Windows.Forms.Control)groupPanelCurrSafe).PerformLayout();
            ((System.Windows.Forms.Control)groupCCDChgVoltWave).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewCCDChgVoltWave).EndInit();
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).ResumeLayout(false);
            ((System.Windows.Forms.Control)groupCCDChgVoltPrt).PerformLayout();
            ((System.Windows.Forms.Control)groupPressWorkRise).ResumeLayout(false);
            ((System.Windows.Forms.Control)groupPressWorkRise).PerformLayout();
            ((System.Windows.Forms.Control)groupTempWorkRise).ResumeLayout(false);
            ((System.Windows.Forms.Control)groupTempWorkRise).PerformLayout();
            ResumeLayout(false);
        }
    }
}
