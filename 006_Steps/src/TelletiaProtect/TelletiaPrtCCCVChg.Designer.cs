namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtCCCVChg : System.Windows.Forms.Form
    {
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelletiaPrtCCCVChg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelCCCV = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCVChgVoltPrt = new DevComponents.DotNetBar.LabelX();
            this.groupCVChgVoltPrt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCVChgVoltPercent = new DevComponents.DotNetBar.LabelX();
            this.lblCVChgUnitVoltPercent = new DevComponents.DotNetBar.LabelX();
            this.lblCVChgVoltPrtAbs = new DevComponents.DotNetBar.LabelX();
            this.txtCVChgVoltPercent = new CommonCtrl.LimitTextBox();
            this.lblCVChgUnitVoltAbs = new DevComponents.DotNetBar.LabelX();
            this.txtCVChgVoltAbs = new CommonCtrl.LimitTextBox();
            this.lblCVChgCurrWave = new DevComponents.DotNetBar.LabelX();
            this.groupCVChgCurrWave = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewCVChgCurrWave = new CommonCtrl.DataGridViewNF();
            this.colCVChgCurrWaveIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCVChgCurrWaveCapL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCVChgCurrWaveCapH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCVChgCurrWaveTime = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCVChgCurrWaveAbs = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCVChgCurrWaveErrCount = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCVChgCurrWaveFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCCChgVoltPrtFloor = new DevComponents.DotNetBar.LabelX();
            this.groupCCChgVoltPrtFloor = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCCChgVoltAbsFloor = new DevComponents.DotNetBar.LabelX();
            this.checkBoxCCChgOpenBed = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblCCChgUnitVoltFLoor = new DevComponents.DotNetBar.LabelX();
            this.txtCCChgVoltPrtFloor = new CommonCtrl.LimitTextBox();
            this.lblTempWorkRise = new DevComponents.DotNetBar.LabelX();
            this.lblPressWorkRise = new DevComponents.DotNetBar.LabelX();
            this.groupPressWorkRise = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblPressRise = new DevComponents.DotNetBar.LabelX();
            this.lblPressRiseUnit = new DevComponents.DotNetBar.LabelX();
            this.txtPressRise = new CommonCtrl.LimitTextBox();
            this.groupTempWorkRise = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblTempRise = new DevComponents.DotNetBar.LabelX();
            this.lblTempRiseUnit = new DevComponents.DotNetBar.LabelX();
            this.txtTempRise = new CommonCtrl.LimitTextBox();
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
            this.lblDelayProtection = new DevComponents.DotNetBar.LabelX();
            this.grpDelayProtection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbldelayMainAuxL = new DevComponents.DotNetBar.LabelX();
            this.txtdelayMainAux = new CommonCtrl.LimitTextBox();
            this.lbldelayMainAux = new DevComponents.DotNetBar.LabelX();
            this.checkBoxFirstStepEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbldelayStepL = new DevComponents.DotNetBar.LabelX();
            this.txtdelayStep = new CommonCtrl.LimitTextBox();
            this.lbldelayStep = new DevComponents.DotNetBar.LabelX();
            this.lblCurrSave = new DevComponents.DotNetBar.LabelX();
            this.groupPanelCurrSafe = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxCurrSave = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblCVChgCurrPrt = new DevComponents.DotNetBar.LabelX();
            this.groupCVChgCurrPrt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCVChgCurrAbs = new DevComponents.DotNetBar.LabelX();
            this.lblCVChgUnitCurrAbs = new DevComponents.DotNetBar.LabelX();
            this.txtCVChgCurrAbs = new CommonCtrl.LimitTextBox();
            this.lblCCChgCurr = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgVoltPrt = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgVoltWave = new DevComponents.DotNetBar.LabelX();
            this.groupCCChgVoltPrt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCCChgVoltPrtAbs = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgUnitVolt = new DevComponents.DotNetBar.LabelX();
            this.txtCCChgVoltPrt = new CommonCtrl.LimitTextBox();
            this.groupCCChgVoltWave = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewCCChgVoltWave = new CommonCtrl.DataGridViewNF();
            this.colCCChgVoltWaveIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCCChgVoltWaveL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltWaveH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltWaveTime = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltWaveAbs = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltWaveErrCount = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltWaveFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupCCChgCurr = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCCChgCurrPercent = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgCurrAbs = new DevComponents.DotNetBar.LabelX();
            this.lblCCChgUnitCurrPercent = new DevComponents.DotNetBar.LabelX();
            this.txtCCChgCurrPercent = new CommonCtrl.LimitTextBox();
            this.lblCCChgUnitCurrAbs = new DevComponents.DotNetBar.LabelX();
            this.txtCCChgCurrAbs = new CommonCtrl.LimitTextBox();
            this.lblCCChgVolt = new DevComponents.DotNetBar.LabelX();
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelCycleIR = new System.Windows.Forms.Panel();
            this.panelDelayProtection = new System.Windows.Forms.Panel();
            this.panelCurrSafe = new System.Windows.Forms.Panel();
            this.panelCurrJumpPrt2 = new System.Windows.Forms.Panel();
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
            this.panelCurrJumpPrt1 = new System.Windows.Forms.Panel();
            this.panelCCCVChgVoltDip2 = new System.Windows.Forms.Panel();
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
            this.panelCCCVChgVoltDip1 = new System.Windows.Forms.Panel();
            this.panelChgVoltRise2 = new System.Windows.Forms.Panel();
            this.lblCCChgVoltRise2 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewCCChgVoltRise2 = new CommonCtrl.DataGridViewNF();
            this.colCCChgVoltRiseIndex2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCCChgStartCap2 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgEndCap2 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltRiseDV2 = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCCChgVoltRiseFill2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelChgVoltRise1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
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
            this.panelCCCVChgVolt = new System.Windows.Forms.Panel();
            this.panelCCCV.SuspendLayout();
            this.groupCVChgVoltPrt.SuspendLayout();
            this.groupCVChgCurrWave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCVChgCurrWave)).BeginInit();
            this.groupCCChgVoltPrtFloor.SuspendLayout();
            this.groupPressWorkRise.SuspendLayout();
            this.groupTempWorkRise.SuspendLayout();
            this.groupPanelCycleIR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCycleIR)).BeginInit();
            this.grpDelayProtection.SuspendLayout();
            this.groupPanelCurrSafe.SuspendLayout();
            this.groupCVChgCurrPrt.SuspendLayout();
            this.groupCCChgVoltPrt.SuspendLayout();
            this.groupCCChgVoltWave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCCChgVoltWave)).BeginInit();
            this.groupCCChgCurr.SuspendLayout();
            this.groupCCChgVoltRise.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCCChgVoltRise)).BeginInit();
            this.groupCCChgVolt.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelCycleIR.SuspendLayout();
            this.panelDelayProtection.SuspendLayout();
            this.panelCurrSafe.SuspendLayout();
            this.panelCurrJumpPrt2.SuspendLayout();
            this.grpCurrJumpPrt.SuspendLayout();
            this.panelCurrJumpPrt1.SuspendLayout();
            this.panelCCCVChgVoltDip2.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.panelCCCVChgVoltDip1.SuspendLayout();
            this.panelChgVoltRise2.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCCChgVoltRise2)).BeginInit();
            this.panelChgVoltRise1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelSetVolt.SuspendLayout();
            this.grpMoreThanCCChgVolt.SuspendLayout();
            this.grpCCChgVolt.SuspendLayout();
            this.panelCCCVChgVolt.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCCCV
            // 
            this.panelCCCV.BackColor = System.Drawing.SystemColors.Control;
            this.panelCCCV.Controls.Add(this.label1);
            this.panelCCCV.Controls.Add(this.lblCVChgVoltPrt);
            this.panelCCCV.Controls.Add(this.groupCVChgVoltPrt);
            this.panelCCCV.Controls.Add(this.lblCVChgCurrWave);
            this.panelCCCV.Controls.Add(this.groupCVChgCurrWave);
            this.panelCCCV.Controls.Add(this.lblCCChgVoltPrtFloor);
            this.panelCCCV.Controls.Add(this.groupCCChgVoltPrtFloor);
            this.panelCCCV.Controls.Add(this.lblTempWorkRise);
            this.panelCCCV.Controls.Add(this.lblPressWorkRise);
            this.panelCCCV.Controls.Add(this.groupPressWorkRise);
            this.panelCCCV.Controls.Add(this.groupTempWorkRise);
            this.panelCCCV.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCCCV.Location = new System.Drawing.Point(0, 785);
            this.panelCCCV.Name = "panelCCCV";
            this.panelCCCV.Size = new System.Drawing.Size(673, 340);
            this.panelCCCV.TabIndex = 0;
            this.panelCCCV.Paint += new System.Windows.Forms.PaintEventHandler(this.panelCCCV_Paint);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 893);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 69;
            this.label1.Text = "    ";
            // 
            // lblCVChgVoltPrt
            // 
            this.lblCVChgVoltPrt.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgVoltPrt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgVoltPrt.Location = new System.Drawing.Point(25, 123);
            this.lblCVChgVoltPrt.Name = "lblCVChgVoltPrt";
            this.lblCVChgVoltPrt.Size = new System.Drawing.Size(105, 18);
            this.lblCVChgVoltPrt.TabIndex = 46;
            this.lblCVChgVoltPrt.Text = "电压超差保护(V7)";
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
            // 
            // 
            // 
            this.groupCVChgVoltPrt.DrawTitleBox = false;
            this.groupCVChgVoltPrt.Location = new System.Drawing.Point(9, 130);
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
            this.groupCVChgVoltPrt.TabIndex = 43;
            this.groupCVChgVoltPrt.Click += new System.EventHandler(this.groupCCChg_Click);
            // 
            // lblCVChgVoltPercent
            // 
            // 
            // 
            // 
            this.lblCVChgVoltPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgVoltPercent.Location = new System.Drawing.Point(327, 3);
            this.lblCVChgVoltPercent.Name = "lblCVChgVoltPercent";
            this.lblCVChgVoltPercent.Size = new System.Drawing.Size(127, 45);
            this.lblCVChgVoltPercent.TabIndex = 24;
            this.lblCVChgVoltPercent.Text = "百分比设置 >=";
            this.lblCVChgVoltPercent.WordWrap = true;
            // 
            // lblCVChgUnitVoltPercent
            // 
            this.lblCVChgUnitVoltPercent.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgUnitVoltPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgUnitVoltPercent.Location = new System.Drawing.Point(536, 17);
            this.lblCVChgUnitVoltPercent.Name = "lblCVChgUnitVoltPercent";
            this.lblCVChgUnitVoltPercent.Size = new System.Drawing.Size(13, 16);
            this.lblCVChgUnitVoltPercent.TabIndex = 20;
            this.lblCVChgUnitVoltPercent.Text = "%";
            // 
            // lblCVChgVoltPrtAbs
            // 
            this.lblCVChgVoltPrtAbs.AntiAlias = false;
            // 
            // 
            // 
            this.lblCVChgVoltPrtAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgVoltPrtAbs.Location = new System.Drawing.Point(10, 18);
            this.lblCVChgVoltPrtAbs.Name = "lblCVChgVoltPrtAbs";
            this.lblCVChgVoltPrtAbs.Size = new System.Drawing.Size(145, 18);
            this.lblCVChgVoltPrtAbs.TabIndex = 23;
            this.lblCVChgVoltPrtAbs.Text = "绝对值设置 >= ";
            // 
            // txtCVChgVoltPercent
            // 
            this.txtCVChgVoltPercent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCVChgVoltPercent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCVChgVoltPercent.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCVChgVoltPercent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCVChgVoltPercent.Location = new System.Drawing.Point(456, 11);
            this.txtCVChgVoltPercent.Max = 100D;
            this.txtCVChgVoltPercent.Min = 0D;
            this.txtCVChgVoltPercent.Name = "txtCVChgVoltPercent";
            this.txtCVChgVoltPercent.Size = new System.Drawing.Size(70, 23);
            this.txtCVChgVoltPercent.TabIndex = 2;
            this.txtCVChgVoltPercent.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCVChgVoltPercent.TextEncode")));
            this.txtCVChgVoltPercent.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            // 
            // lblCVChgUnitVoltAbs
            // 
            this.lblCVChgUnitVoltAbs.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgUnitVoltAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgUnitVoltAbs.Location = new System.Drawing.Point(243, 18);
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
            this.txtCVChgVoltAbs.Location = new System.Drawing.Point(161, 14);
            this.txtCVChgVoltAbs.MaxLength = 7;
            this.txtCVChgVoltAbs.Name = "txtCVChgVoltAbs";
            this.txtCVChgVoltAbs.Size = new System.Drawing.Size(70, 23);
            this.txtCVChgVoltAbs.TabIndex = 1;
            this.txtCVChgVoltAbs.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCVChgVoltAbs.TextEncode")));
            this.txtCVChgVoltAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            // 
            // lblCVChgCurrWave
            // 
            this.lblCVChgCurrWave.AutoSize = true;
            // 
            // 
            // 
            this.lblCVChgCurrWave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgCurrWave.Location = new System.Drawing.Point(25, 192);
            this.lblCVChgCurrWave.Name = "lblCVChgCurrWave";
            this.lblCVChgCurrWave.Size = new System.Drawing.Size(93, 18);
            this.lblCVChgCurrWave.TabIndex = 47;
            this.lblCVChgCurrWave.Text = "电流上升异常点";
            // 
            // groupCVChgCurrWave
            // 
            this.groupCVChgCurrWave.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCVChgCurrWave.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCVChgCurrWave.Controls.Add(this.dataGridViewCVChgCurrWave);
            this.groupCVChgCurrWave.DisabledBackColor = System.Drawing.Color.Empty;
            // 
            // 
            // 
            this.groupCVChgCurrWave.DrawTitleBox = false;
            this.groupCVChgCurrWave.Location = new System.Drawing.Point(9, 201);
            this.groupCVChgCurrWave.Name = "groupCVChgCurrWave";
            this.groupCVChgCurrWave.Size = new System.Drawing.Size(649, 127);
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
            this.groupCVChgCurrWave.TabIndex = 44;
            this.groupCVChgCurrWave.Click += new System.EventHandler(this.groupCCChg_Click);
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
            this.dataGridViewCVChgCurrWave.EnableCellValueChanged = true;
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
            this.colCVChgCurrWaveCapL.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            this.colCVChgCurrWaveCapL.Width = 95;
            // 
            // colCVChgCurrWaveCapH
            // 
            this.colCVChgCurrWaveCapH.HeaderText = "容量上限(mAh)";
            this.colCVChgCurrWaveCapH.Max = 9999999D;
            this.colCVChgCurrWaveCapH.Name = "colCVChgCurrWaveCapH";
            this.colCVChgCurrWaveCapH.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCVChgCurrWaveCapH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCVChgCurrWaveCapH.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            this.colCVChgCurrWaveCapH.Width = 95;
            // 
            // colCVChgCurrWaveTime
            // 
            this.colCVChgCurrWaveTime.HeaderText = "时间间隔";
            this.colCVChgCurrWaveTime.Max = 9999999D;
            this.colCVChgCurrWaveTime.Name = "colCVChgCurrWaveTime";
            this.colCVChgCurrWaveTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCVChgCurrWaveTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colCVChgCurrWaveTime.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colCVChgCurrWaveTime.Width = 120;
            // 
            // colCVChgCurrWaveAbs
            // 
            this.colCVChgCurrWaveAbs.HeaderText = "绝对值(mA)";
            this.colCVChgCurrWaveAbs.Max = 9999999D;
            this.colCVChgCurrWaveAbs.Name = "colCVChgCurrWaveAbs";
            this.colCVChgCurrWaveAbs.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCVChgCurrWaveAbs.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCVChgCurrWaveAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            // 
            // colCVChgCurrWaveErrCount
            // 
            this.colCVChgCurrWaveErrCount.HeaderText = "异常点个数";
            this.colCVChgCurrWaveErrCount.Max = 10;
            this.colCVChgCurrWaveErrCount.Name = "colCVChgCurrWaveErrCount";
            this.colCVChgCurrWaveErrCount.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCVChgCurrWaveErrCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCVChgCurrWaveErrCount.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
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
            // lblCCChgVoltPrtFloor
            // 
            this.lblCCChgVoltPrtFloor.AutoSize = true;
            // 
            // 
            // 
            this.lblCCChgVoltPrtFloor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltPrtFloor.Location = new System.Drawing.Point(335, 4);
            this.lblCCChgVoltPrtFloor.Name = "lblCCChgVoltPrtFloor";
            this.lblCCChgVoltPrtFloor.Size = new System.Drawing.Size(118, 18);
            this.lblCCChgVoltPrtFloor.TabIndex = 60;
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
            // 
            // 
            // 
            this.groupCCChgVoltPrtFloor.DrawTitleBox = false;
            this.groupCCChgVoltPrtFloor.Location = new System.Drawing.Point(321, 12);
            this.groupCCChgVoltPrtFloor.Name = "groupCCChgVoltPrtFloor";
            this.groupCCChgVoltPrtFloor.Size = new System.Drawing.Size(337, 45);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupCCChgVoltPrtFloor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupCCChgVoltPrtFloor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVoltPrtFloor.TabIndex = 58;
            this.groupCCChgVoltPrtFloor.Click += new System.EventHandler(this.groupCCChg_Click);
            // 
            // lblCCChgVoltAbsFloor
            // 
            // 
            // 
            // 
            this.lblCCChgVoltAbsFloor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltAbsFloor.Location = new System.Drawing.Point(14, 13);
            this.lblCCChgVoltAbsFloor.Name = "lblCCChgVoltAbsFloor";
            this.lblCCChgVoltAbsFloor.Size = new System.Drawing.Size(121, 18);
            this.lblCCChgVoltAbsFloor.TabIndex = 24;
            this.lblCCChgVoltAbsFloor.Text = "绝对值 >= ";
            // 
            // checkBoxCCChgOpenBed
            // 
            this.checkBoxCCChgOpenBed.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxCCChgOpenBed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxCCChgOpenBed.Location = new System.Drawing.Point(239, 12);
            this.checkBoxCCChgOpenBed.Name = "checkBoxCCChgOpenBed";
            this.checkBoxCCChgOpenBed.Size = new System.Drawing.Size(76, 18);
            this.checkBoxCCChgOpenBed.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxCCChgOpenBed.TabIndex = 21;
            this.checkBoxCCChgOpenBed.Text = "压床打开";
            // 
            // lblCCChgUnitVoltFLoor
            // 
            this.lblCCChgUnitVoltFLoor.AutoSize = true;
            // 
            // 
            // 
            this.lblCCChgUnitVoltFLoor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgUnitVoltFLoor.Location = new System.Drawing.Point(218, 13);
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
            this.txtCCChgVoltPrtFloor.Location = new System.Drawing.Point(141, 10);
            this.txtCCChgVoltPrtFloor.MaxLength = 7;
            this.txtCCChgVoltPrtFloor.Name = "txtCCChgVoltPrtFloor";
            this.txtCCChgVoltPrtFloor.Size = new System.Drawing.Size(70, 23);
            this.txtCCChgVoltPrtFloor.TabIndex = 11;
            this.txtCCChgVoltPrtFloor.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgVoltPrtFloor.TextEncode")));
            this.txtCCChgVoltPrtFloor.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            // 
            // lblTempWorkRise
            // 
            this.lblTempWorkRise.AutoSize = true;
            // 
            // 
            // 
            this.lblTempWorkRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTempWorkRise.Location = new System.Drawing.Point(23, 4);
            this.lblTempWorkRise.Name = "lblTempWorkRise";
            this.lblTempWorkRise.Size = new System.Drawing.Size(105, 18);
            this.lblTempWorkRise.TabIndex = 52;
            this.lblTempWorkRise.Text = "温度忙时突升(T4)";
            // 
            // lblPressWorkRise
            // 
            this.lblPressWorkRise.AutoSize = true;
            // 
            // 
            // 
            this.lblPressWorkRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPressWorkRise.Location = new System.Drawing.Point(23, 63);
            this.lblPressWorkRise.Name = "lblPressWorkRise";
            this.lblPressWorkRise.Size = new System.Drawing.Size(105, 18);
            this.lblPressWorkRise.TabIndex = 51;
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
            // 
            // 
            // 
            this.groupPressWorkRise.DrawTitleBox = false;
            this.groupPressWorkRise.Location = new System.Drawing.Point(9, 72);
            this.groupPressWorkRise.Name = "groupPressWorkRise";
            this.groupPressWorkRise.Size = new System.Drawing.Size(649, 45);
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
            this.groupPressWorkRise.TabIndex = 50;
            this.groupPressWorkRise.Click += new System.EventHandler(this.groupCCChg_Click);
            // 
            // lblPressRise
            // 
            // 
            // 
            // 
            this.lblPressRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPressRise.Location = new System.Drawing.Point(10, 9);
            this.lblPressRise.Name = "lblPressRise";
            this.lblPressRise.Size = new System.Drawing.Size(129, 18);
            this.lblPressRise.TabIndex = 24;
            this.lblPressRise.Text = "真空值突升 >= ";
            this.lblPressRise.WordWrap = true;
            // 
            // lblPressRiseUnit
            // 
            this.lblPressRiseUnit.AutoSize = true;
            // 
            // 
            // 
            this.lblPressRiseUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPressRiseUnit.Location = new System.Drawing.Point(218, 16);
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
            this.txtPressRise.Location = new System.Drawing.Point(141, 12);
            this.txtPressRise.MaxLength = 7;
            this.txtPressRise.Name = "txtPressRise";
            this.txtPressRise.Size = new System.Drawing.Size(70, 23);
            this.txtPressRise.TabIndex = 11;
            this.txtPressRise.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtPressRise.TextEncode")));
            this.txtPressRise.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            // 
            // groupTempWorkRise
            // 
            this.groupTempWorkRise.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupTempWorkRise.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupTempWorkRise.Controls.Add(this.lblTempRise);
            this.groupTempWorkRise.Controls.Add(this.lblTempRiseUnit);
            this.groupTempWorkRise.Controls.Add(this.txtTempRise);
            this.groupTempWorkRise.DisabledBackColor = System.Drawing.Color.Empty;
            // 
            // 
            // 
            this.groupTempWorkRise.DrawTitleBox = false;
            this.groupTempWorkRise.Location = new System.Drawing.Point(9, 12);
            this.groupTempWorkRise.Name = "groupTempWorkRise";
            this.groupTempWorkRise.Size = new System.Drawing.Size(309, 45);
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
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }

        #endregion
    }
}
