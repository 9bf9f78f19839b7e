namespace Steps
{
    partial class StepConfigSet
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.tableLayoutPanelUnit = new System.Windows.Forms.TableLayoutPanel();
            this.lblUnitHead = new System.Windows.Forms.Label();
            this.lblRadioHead = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.comboBoxTime = new System.Windows.Forms.ComboBox();
            this.txtRadioTime = new System.Windows.Forms.TextBox();
            this.lblStepTime = new System.Windows.Forms.Label();
            this.comboBoxStepTime = new System.Windows.Forms.ComboBox();
            this.lblVolt = new System.Windows.Forms.Label();
            this.comboBoxVolt = new System.Windows.Forms.ComboBox();
            this.txtRadioVolt = new System.Windows.Forms.TextBox();
            this.lblCurr = new System.Windows.Forms.Label();
            this.comboBoxCurr = new System.Windows.Forms.ComboBox();
            this.txtRadioCurr = new System.Windows.Forms.TextBox();
            this.lblCap = new System.Windows.Forms.Label();
            this.comboBoxCap = new System.Windows.Forms.ComboBox();
            this.txtRadioCap = new System.Windows.Forms.TextBox();
            this.lblEng = new System.Windows.Forms.Label();
            this.comboBoxEng = new System.Windows.Forms.ComboBox();
            this.txtRadioEng = new System.Windows.Forms.TextBox();
            this.lblPow = new System.Windows.Forms.Label();
            this.comboBoxPow = new System.Windows.Forms.ComboBox();
            this.txtRadioPow = new System.Windows.Forms.TextBox();
            this.lblIR = new System.Windows.Forms.Label();
            this.comboBoxIR = new System.Windows.Forms.ComboBox();
            this.txtRadioIr = new System.Windows.Forms.TextBox();
            this.lblTemp = new System.Windows.Forms.Label();
            this.comboBoxTemp = new System.Windows.Forms.ComboBox();
            this.txtRadioTemp = new System.Windows.Forms.TextBox();
            this.lblWeight = new System.Windows.Forms.Label();
            this.comboBoxWeight = new System.Windows.Forms.ComboBox();
            this.txtRadioWeight = new System.Windows.Forms.TextBox();
            this.lblF = new System.Windows.Forms.Label();
            this.comboBoxF = new System.Windows.Forms.ComboBox();
            this.txtRadioF = new System.Windows.Forms.TextBox();
            this.lblPa = new System.Windows.Forms.Label();
            this.comboBoxPa = new System.Windows.Forms.ComboBox();
            this.txtRadioPa = new System.Windows.Forms.TextBox();
            this.lblLength = new System.Windows.Forms.Label();
            this.comboBoxLength = new System.Windows.Forms.ComboBox();
            this.txtRadioLength = new System.Windows.Forms.TextBox();
            this.lblRangeVolt = new System.Windows.Forms.Label();
            this.txtRangeVolt = new System.Windows.Forms.TextBox();
            this.lblRangeCurr = new System.Windows.Forms.Label();
            this.txtRangeCurr = new System.Windows.Forms.TextBox();
            this.lblRangeAuxVolt = new System.Windows.Forms.Label();
            this.txtRangeAuxVolt = new System.Windows.Forms.TextBox();
            this.lblRangeAuxTemp = new System.Windows.Forms.Label();
            this.txtRangeAuxTemp = new System.Windows.Forms.TextBox();
            this.lblRange1 = new System.Windows.Forms.Label();
            this.txtRange1 = new System.Windows.Forms.TextBox();
            this.lblRange2 = new System.Windows.Forms.Label();
            this.txtRange2 = new System.Windows.Forms.TextBox();
            this.lblRange3 = new System.Windows.Forms.Label();
            this.txtRange3 = new System.Windows.Forms.TextBox();
            this.lblRange4 = new System.Windows.Forms.Label();
            this.txtRange4 = new System.Windows.Forms.TextBox();
            this.cb9SDev = new System.Windows.Forms.CheckBox();
            this.tabPageUnit = new System.Windows.Forms.TabPage();
            this.colShowName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewStepColShow = new System.Windows.Forms.DataGridView();
            this.colHideName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewStepColHide = new System.Windows.Forms.DataGridView();
            this.btnStepColUp = new System.Windows.Forms.Button();
            this.btnStepColDown = new System.Windows.Forms.Button();
            this.btnToRigth = new System.Windows.Forms.Button();
            this.btnToRightAll = new System.Windows.Forms.Button();
            this.btnToLeft = new System.Windows.Forms.Button();
            this.btnToLeftAll = new System.Windows.Forms.Button();
            this.flowLayoutPanelStepColBtn = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageStepCol = new System.Windows.Forms.TabPage();
            this.colStepTypeCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colStepType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStepTypeCustom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStepBackColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewStepType = new System.Windows.Forms.DataGridView();
            this.tabPageStepType = new System.Windows.Forms.TabPage();
            this.lblStepDefaultRecord = new System.Windows.Forms.Label();
            this.txtStepDefaultRecord = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelStepDefaultRecord = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStepMinRecord = new System.Windows.Forms.Label();
            this.txtStepMinRecord = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelStepMinRecord = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStepDefaultVoltH = new System.Windows.Forms.Label();
            this.txtStepDefaultVoltH = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelStepDefaultVoltH = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStepDefaultVoltL = new System.Windows.Forms.Label();
            this.txtStepDefaultVoltL = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelStepDefaultVoltL = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStepDefaultCurrH = new System.Windows.Forms.Label();
            this.txtStepDefaultCurrH = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelStepDefaultCurrH = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStepDefaultCurrL = new System.Windows.Forms.Label();
            this.txtStepDefaultCurrL = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelStepDefaultCurrL = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStepMinDuration = new System.Windows.Forms.Label();
            this.txtStepMinDuration = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelStepMinDuration = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStepRangePercent = new System.Windows.Forms.Label();
            this.txtStepRangePercent = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelStepRangePercent = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStepCurrAbsDefault = new System.Windows.Forms.Label();
            this.txtStepCurrAbsDefault = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelStepCurrAbsDefault = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCanDbcCount = new System.Windows.Forms.Label();
            this.txtCanDbcCount = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelCanDbcCount = new System.Windows.Forms.FlowLayoutPanel();
            this.lblRs485Count = new System.Windows.Forms.Label();
            this.txtRs485Count = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelRs485Count = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCCCVChgCutoff = new System.Windows.Forms.Label();
            this.checkBoxStepCCCVChgCutoffCurr = new System.Windows.Forms.RadioButton();
            this.checkBoxStepCCCVChgNoCutoffCurr = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelCCCVChgCutoff = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCCCVDCChgCutoff = new System.Windows.Forms.Label();
            this.checkBoxStepCCCVDCChgCutoffCurr = new System.Windows.Forms.RadioButton();
            this.checkBoxStepCCCVDCChgNoCutoffCurr = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelCCCVDCChgCutoff = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCVChgCutoff = new System.Windows.Forms.Label();
            this.checkBoxStepCVChgCutoffCurr = new System.Windows.Forms.RadioButton();
            this.checkBoxStepCVChgNoCutoffCurr = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelCVChgCutoff = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCVDChgCutoff = new System.Windows.Forms.Label();
            this.checkBoxStepCVDChgCutoffCurr = new System.Windows.Forms.RadioButton();
            this.checkBoxStepCVDChgNoCutoffCurr = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelCVDChgCutoff = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPCCCVChgCutoff = new System.Windows.Forms.Label();
            this.checkBoxStepPCCCVChgCutoffCurr = new System.Windows.Forms.RadioButton();
            this.checkBoxStepPCCCVChgNoCutoffCurr = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelPCCCVChgCutoff = new System.Windows.Forms.FlowLayoutPanel();
            this.lblRecordRangeLimit = new System.Windows.Forms.Label();
            this.checkBoxStepRecordRangeLimitNoTip = new System.Windows.Forms.RadioButton();
            this.checkBoxStepRecordRangeLimitTip = new System.Windows.Forms.RadioButton();
            this.checkBoxStepRecordRangeLimitForbit = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelRecordRangeLimit = new System.Windows.Forms.FlowLayoutPanel();
            this.lblRangeLimit = new System.Windows.Forms.Label();
            this.checkBoxStepRangeLimitNoTip = new System.Windows.Forms.RadioButton();
            this.checkBoxStepRangeLimitTip = new System.Windows.Forms.RadioButton();
            this.checkBoxStepRangeLimitForbit = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelRangeLimit = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCCToCV = new System.Windows.Forms.Label();
            this.checkBoxStepCCToCVYes = new System.Windows.Forms.RadioButton();
            this.checkBoxStepCCToCVNo = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelCCToCV = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCCToCVCurr = new System.Windows.Forms.Label();
            this.checkBoxStepCCToCVCurrYes = new System.Windows.Forms.RadioButton();
            this.checkBoxStepCCToCVCurrNo = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelCCToCVCurr = new System.Windows.Forms.FlowLayoutPanel();
            this.lblDCToDV = new System.Windows.Forms.Label();
            this.checkBoxStepDCToDVYes = new System.Windows.Forms.RadioButton();
            this.checkBoxStepDCToDVNo = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelDCToDV = new System.Windows.Forms.FlowLayoutPanel();
            this.lblDCToDVCurr = new System.Windows.Forms.Label();
            this.checkBoxStepDCToDVCurrYes = new System.Windows.Forms.RadioButton();
            this.checkBoxStepDCToDVCurrNo = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelDCToDVCurr = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCutofflimit = new System.Windows.Forms.Label();
            this.checkcutofflimit = new System.Windows.Forms.RadioButton();
            this.checkBoxcutofflimitNO = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelCutofflimit = new System.Windows.Forms.FlowLayoutPanel();
            this.lblNominalCap = new System.Windows.Forms.Label();
            this.checkBoxNominalSpecificCap = new System.Windows.Forms.RadioButton();
            this.checkBoxNominalCap = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelNominalCap = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxStepLoadAtlPrtInSingleStep = new System.Windows.Forms.CheckBox();
            this.checkBoxStepHideCtrlStepID = new System.Windows.Forms.CheckBox();
            this.checkBoxCheckWhenSave = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowEidtXwDbc = new System.Windows.Forms.CheckBox();
            this.lblStepPTN = new System.Windows.Forms.Label();
            this.txtStepPTN = new System.Windows.Forms.TextBox();
            this.btnStepPTN = new System.Windows.Forms.Button();
            this.checkBoxStepPTN = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanelStepPTN = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelStepCheck = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageStepCheck = new System.Windows.Forms.TabPage();
            this.colStepMustSetValueType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStepMustSetCheckSingle = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colStepMustStepCheckGloble = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colStepMustSetTipOnly = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewMustSet = new System.Windows.Forms.DataGridView();
            this.checkBoxStepMustSetCreator = new System.Windows.Forms.CheckBox();
            this.checkBoxStepMustSetSn = new System.Windows.Forms.CheckBox();
            this.checkBoxStepMustSetRemark = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanelMustSet = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageMustSet = new System.Windows.Forms.TabPage();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHide = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTabHide = new System.Windows.Forms.DataGridView();
            this.tabPageHide = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelStartMode = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageStartMode = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.panelStay = new System.Windows.Forms.Panel();
            this.flowLayoutPanelBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // tableLayoutPanelUnit
            // 
            this.tableLayoutPanelUnit.Name = "tableLayoutPanelUnit";
            this.tableLayoutPanelUnit.AutoScroll = true;
            this.tableLayoutPanelUnit.ColumnCount = 3;
            this.tableLayoutPanelUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // lblUnitHead
            // 
            this.lblUnitHead.Name = "lblUnitHead";
            this.lblUnitHead.AutoSize = true;
            this.lblUnitHead.Text = "单位";
            this.lblUnitHead.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUnitHead.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // lblRadioHead
            // 
            this.lblRadioHead.Name = "lblRadioHead";
            this.lblRadioHead.AutoSize = true;
            this.lblRadioHead.Text = "小数位数";
            this.lblRadioHead.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRadioHead.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // lblTime
            // 
            this.lblTime.Name = "lblTime";
            this.lblTime.AutoSize = true;
            this.lblTime.Text = "时间";
            this.lblTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTime.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxTime
            // 
            this.comboBoxTime.Name = "comboBoxTime";
            this.comboBoxTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioTime
            // 
            this.txtRadioTime.Name = "txtRadioTime";
            this.txtRadioTime.Size = new System.Drawing.Size(100, 21);
            // 
            // lblStepTime
            // 
            this.lblStepTime.Name = "lblStepTime";
            this.lblStepTime.AutoSize = true;
            this.lblStepTime.Text = "工步时间";
            this.lblStepTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStepTime.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxStepTime
            // 
            this.comboBoxStepTime.Name = "comboBoxStepTime";
            this.comboBoxStepTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblVolt
            // 
            this.lblVolt.Name = "lblVolt";
            this.lblVolt.AutoSize = true;
            this.lblVolt.Text = "电压";
            this.lblVolt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVolt.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxVolt
            // 
            this.comboBoxVolt.Name = "comboBoxVolt";
            this.comboBoxVolt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioVolt
            // 
            this.txtRadioVolt.Name = "txtRadioVolt";
            this.txtRadioVolt.Size = new System.Drawing.Size(100, 21);
            // 
            // lblCurr
            // 
            this.lblCurr.Name = "lblCurr";
            this.lblCurr.AutoSize = true;
            this.lblCurr.Text = "电流";
            this.lblCurr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCurr.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxCurr
            // 
            this.comboBoxCurr.Name = "comboBoxCurr";
            this.comboBoxCurr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioCurr
            // 
            this.txtRadioCurr.Name = "txtRadioCurr";
            this.txtRadioCurr.Size = new System.Drawing.Size(100, 21);
            // 
            // lblCap
            // 
            this.lblCap.Name = "lblCap";
            this.lblCap.AutoSize = true;
            this.lblCap.Text = "容量";
            this.lblCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCap.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxCap
            // 
            this.comboBoxCap.Name = "comboBoxCap";
            this.comboBoxCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioCap
            // 
            this.txtRadioCap.Name = "txtRadioCap";
            this.txtRadioCap.Size = new System.Drawing.Size(100, 21);
            // 
            // lblEng
            // 
            this.lblEng.Name = "lblEng";
            this.lblEng.AutoSize = true;
            this.lblEng.Text = "能量";
            this.lblEng.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEng.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxEng
            // 
            this.comboBoxEng.Name = "comboBoxEng";
            this.comboBoxEng.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioEng
            // 
            this.txtRadioEng.Name = "txtRadioEng";
            this.txtRadioEng.Size = new System.Drawing.Size(100, 21);
            // 
            // lblPow
            // 
            this.lblPow.Name = "lblPow";
            this.lblPow.AutoSize = true;
            this.lblPow.Text = "功率";
            this.lblPow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPow.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxPow
            // 
            this.comboBoxPow.Name = "comboBoxPow";
            this.comboBoxPow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioPow
            // 
            this.txtRadioPow.Name = "txtRadioPow";
            this.txtRadioPow.Size = new System.Drawing.Size(100, 21);
            // 
            // lblIR
            // 
            this.lblIR.Name = "lblIR";
            this.lblIR.AutoSize = true;
            this.lblIR.Text = "内阻";
            this.lblIR.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIR.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxIR
            // 
            this.comboBoxIR.Name = "comboBoxIR";
            this.comboBoxIR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioIr
            // 
            this.txtRadioIr.Name = "txtRadioIr";
            this.txtRadioIr.Size = new System.Drawing.Size(100, 21);
            // 
            // lblTemp
            // 
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.AutoSize = true;
            this.lblTemp.Text = "温度";
            this.lblTemp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTemp.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxTemp
            // 
            this.comboBoxTemp.Name = "comboBoxTemp";
            this.comboBoxTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioTemp
            // 
            this.txtRadioTemp.Name = "txtRadioTemp";
            this.txtRadioTemp.Size = new System.Drawing.Size(100, 21);
            // 
            // lblWeight
            // 
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.AutoSize = true;
            this.lblWeight.Text = "重量";
            this.lblWeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWeight.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxWeight
            // 
            this.comboBoxWeight.Name = "comboBoxWeight";
            this.comboBoxWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioWeight
            // 
            this.txtRadioWeight.Name = "txtRadioWeight";
            this.txtRadioWeight.Size = new System.Drawing.Size(100, 21);
            // 
            // lblF
            // 
            this.lblF.Name = "lblF";
            this.lblF.AutoSize = true;
            this.lblF.Text = "电容";
            this.lblF.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblF.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxF
            // 
            this.comboBoxF.Name = "comboBoxF";
            this.comboBoxF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioF
            // 
            this.txtRadioF.Name = "txtRadioF";
            this.txtRadioF.Size = new System.Drawing.Size(100, 21);
            // 
            // lblPa
            // 
            this.lblPa.Name = "lblPa";
            this.lblPa.AutoSize = true;
            this.lblPa.Text = "压力";
            this.lblPa.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPa.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxPa
            // 
            this.comboBoxPa.Name = "comboBoxPa";
            this.comboBoxPa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioPa
            // 
            this.txtRadioPa.Name = "txtRadioPa";
            this.txtRadioPa.Size = new System.Drawing.Size(100, 21);
            // 
            // lblLength
            // 
            this.lblLength.Name = "lblLength";
            this.lblLength.AutoSize = true;
            this.lblLength.Text = "长度";
            this.lblLength.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLength.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // comboBoxLength
            // 
            this.comboBoxLength.Name = "comboBoxLength";
            this.comboBoxLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtRadioLength
            // 
            this.txtRadioLength.Name = "txtRadioLength";
            this.txtRadioLength.Size = new System.Drawing.Size(100, 21);
            // 
            // lblRangeVolt
            // 
            this.lblRangeVolt.Name = "lblRangeVolt";
            this.lblRangeVolt.AutoSize = true;
            this.lblRangeVolt.Text = "电压量程";
            this.lblRangeVolt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRangeVolt.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtRangeVolt
            // 
            this.txtRangeVolt.Name = "txtRangeVolt";
            this.txtRangeVolt.Size = new System.Drawing.Size(100, 21);
            // 
            // lblRangeCurr
            // 
            this.lblRangeCurr.Name = "lblRangeCurr";
            this.lblRangeCurr.AutoSize = true;
            this.lblRangeCurr.Text = "电流量程";
            this.lblRangeCurr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRangeCurr.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtRangeCurr
            // 
            this.txtRangeCurr.Name = "txtRangeCurr";
            this.txtRangeCurr.Size = new System.Drawing.Size(100, 21);
            // 
            // lblRangeAuxVolt
            // 
            this.lblRangeAuxVolt.Name = "lblRangeAuxVolt";
            this.lblRangeAuxVolt.AutoSize = true;
            this.lblRangeAuxVolt.Text = "辅助电压量程";
            this.lblRangeAuxVolt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRangeAuxVolt.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtRangeAuxVolt
            // 
            this.txtRangeAuxVolt.Name = "txtRangeAuxVolt";
            this.txtRangeAuxVolt.Size = new System.Drawing.Size(100, 21);
            // 
            // lblRangeAuxTemp
            // 
            this.lblRangeAuxTemp.Name = "lblRangeAuxTemp";
            this.lblRangeAuxTemp.AutoSize = true;
            this.lblRangeAuxTemp.Text = "辅助温度量程";
            this.lblRangeAuxTemp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRangeAuxTemp.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtRangeAuxTemp
            // 
            this.txtRangeAuxTemp.Name = "txtRangeAuxTemp";
            this.txtRangeAuxTemp.Size = new System.Drawing.Size(100, 21);
            // 
            // lblRange1
            // 
            this.lblRange1.Name = "lblRange1";
            this.lblRange1.AutoSize = true;
            this.lblRange1.Text = "电流档位1";
            this.lblRange1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRange1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtRange1
            // 
            this.txtRange1.Name = "txtRange1";
            this.txtRange1.Size = new System.Drawing.Size(100, 21);
            // 
            // lblRange2
            // 
            this.lblRange2.Name = "lblRange2";
            this.lblRange2.AutoSize = true;
            this.lblRange2.Text = "电流档位2";
            this.lblRange2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRange2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtRange2
            // 
            this.txtRange2.Name = "txtRange2";
            this.txtRange2.Size = new System.Drawing.Size(100, 21);
            // 
            // lblRange3
            // 
            this.lblRange3.Name = "lblRange3";
            this.lblRange3.AutoSize = true;
            this.lblRange3.Text = "电流档位3";
            this.lblRange3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRange3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtRange3
            // 
            this.txtRange3.Name = "txtRange3";
            this.txtRange3.Size = new System.Drawing.Size(100, 21);
            // 
            // lblRange4
            // 
            this.lblRange4.Name = "lblRange4";
            this.lblRange4.AutoSize = true;
            this.lblRange4.Text = "电流档位4";
            this.lblRange4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRange4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtRange4
            // 
            this.txtRange4.Name = "txtRange4";
            this.txtRange4.Size = new System.Drawing.Size(100, 21);
            // 
            // cb9SDev
            // 
            this.cb9SDev.Name = "cb9SDev";
            this.cb9SDev.AutoSize = true;
            this.cb9SDev.Text = "9s设备";
            this.cb9SDev.CheckedChanged += new System.EventHandler(this.cb9SDev_CheckedChanged);
            this.tableLayoutPanelUnit.RowCount = 23;
            // 
            // tabPageUnit
            // 
            this.tabPageUnit.Name = "tabPageUnit";
            this.tabPageUnit.Text = "单位与量程";
            this.tabPageUnit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUnit.UseVisualStyleBackColor = true;
            this.tabPageUnit.Click += new System.EventHandler(this.panelStay_Click);
            // 
            // colShowName
            // 
            this.colShowName.Name = "colShowName";
            this.colShowName.HeaderText = "显示列";
            this.colShowName.ReadOnly = true;
            // 
            // dataGridViewStepColShow
            // 
            this.dataGridViewStepColShow.Name = "dataGridViewStepColShow";
            this.dataGridViewStepColShow.AllowUserToAddRows = false;
            this.dataGridViewStepColShow.AllowUserToDeleteRows = false;
            this.dataGridViewStepColShow.RowHeadersVisible = false;
            this.dataGridViewStepColShow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStepColShow.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewStepColShow.Dock = System.Windows.Forms.DockStyle.Left;
            this.dataGridViewStepColShow.Width = 260;
            this.dataGridViewStepColShow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewStepColShow.ReadOnly = true;
            this.dataGridViewStepColShow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colShowName});
            // 
            // colHideName
            // 
            this.colHideName.Name = "colHideName";
            this.colHideName.HeaderText = "隐藏列";
            this.colHideName.ReadOnly = true;
            // 
            // dataGridViewStepColHide
            // 
            this.dataGridViewStepColHide.Name = "dataGridViewStepColHide";
            this.dataGridViewStepColHide.AllowUserToAddRows = false;
            this.dataGridViewStepColHide.AllowUserToDeleteRows = false;
            this.dataGridViewStepColHide.RowHeadersVisible = false;
            this.dataGridViewStepColHide.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStepColHide.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewStepColHide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewStepColHide.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewStepColHide.ReadOnly = true;
            this.dataGridViewStepColHide.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colHideName});
            // 
            // btnStepColUp
            // 
            this.btnStepColUp.Name = "btnStepColUp";
            this.btnStepColUp.Size = new System.Drawing.Size(75, 23);
            this.btnStepColUp.Text = "上移";
            this.btnStepColUp.UseVisualStyleBackColor = true;
            this.btnStepColUp.Click += new System.EventHandler(this.btnStepColUp_Click);
            // 
            // btnStepColDown
            // 
            this.btnStepColDown.Name = "btnStepColDown";
            this.btnStepColDown.Size = new System.Drawing.Size(75, 23);
            this.btnStepColDown.Text = "下移";
            this.btnStepColDown.UseVisualStyleBackColor = true;
            this.btnStepColDown.Click += new System.EventHandler(this.btnStepColDown_Click);
            // 
            // btnToRigth
            // 
            this.btnToRigth.Name = "btnToRigth";
            this.btnToRigth.Size = new System.Drawing.Size(75, 23);
            this.btnToRigth.Text = ">";
            this.btnToRigth.UseVisualStyleBackColor = true;
            this.btnToRigth.Click += new System.EventHandler(this.btnToRigth_Click);
            // 
            // btnToRightAll
            // 
            this.btnToRightAll.Name = "btnToRightAll";
            this.btnToRightAll.Size = new System.Drawing.Size(75, 23);
            this.btnToRightAll.Text = ">>";
            this.btnToRightAll.UseVisualStyleBackColor = true;
            this.btnToRightAll.Click += new System.EventHandler(this.btnToRightAll_Click);
            // 
            // btnToLeft
            // 
            this.btnToLeft.Name = "btnToLeft";
            this.btnToLeft.Size = new System.Drawing.Size(75, 23);
            this.btnToLeft.Text = "<";
            this.btnToLeft.UseVisualStyleBackColor = true;
            this.btnToLeft.Click += new System.EventHandler(this.btnToLeft_Click);
            // 
            // btnToLeftAll
            // 
            this.btnToLeftAll.Name = "btnToLeftAll";
            this.btnToLeftAll.Size = new System.Drawing.Size(75, 23);
            this.btnToLeftAll.Text = "<<";
            this.btnToLeftAll.UseVisualStyleBackColor = true;
            this.btnToLeftAll.Click += new System.EventHandler(this.btnToLeftAll_Click);
            // 
            // flowLayoutPanelStepColBtn
            // 
            this.flowLayoutPanelStepColBtn.Name = "flowLayoutPanelStepColBtn";
            this.flowLayoutPanelStepColBtn.AutoSize = true;
            this.flowLayoutPanelStepColBtn.WrapContents = false;
            this.flowLayoutPanelStepColBtn.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelStepColBtn.Dock = System.Windows.Forms.DockStyle.Left;
            // 
            // tabPageStepCol
            // 
            this.tabPageStepCol.Name = "tabPageStepCol";
            this.tabPageStepCol.Text = "工步列";
            this.tabPageStepCol.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStepCol.UseVisualStyleBackColor = true;
            this.tabPageStepCol.Click += new System.EventHandler(this.panelStay_Click);
            // 
            // colStepTypeCheck
            // 
            this.colStepTypeCheck.Name = "colStepTypeCheck";
            this.colStepTypeCheck.HeaderText = "启用";
            this.colStepTypeCheck.FillWeight = 30F;
            // 
            // colStepType
            // 
            this.colStepType.Name = "colStepType";
            this.colStepType.HeaderText = "工步类型";
            this.colStepType.ReadOnly = true;
            // 
            // colStepTypeCustom
            // 
            this.colStepTypeCustom.Name = "colStepTypeCustom";
            this.colStepTypeCustom.HeaderText = "自定义名称";
            // 
            // colStepBackColor
            // 
            this.colStepBackColor.Name = "colStepBackColor";
            this.colStepBackColor.HeaderText = "背景色";
            this.colStepBackColor.ReadOnly = true;
            // 
            // dataGridViewStepType
            // 
            this.dataGridViewStepType.Name = "dataGridViewStepType";
            this.dataGridViewStepType.AllowUserToAddRows = false;
            this.dataGridViewStepType.AllowUserToDeleteRows = false;
            this.dataGridViewStepType.RowHeadersVisible = false;
            this.dataGridViewStepType.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStepType.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewStepType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewStepType.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStepTypeCheck,
            this.colStepType,
            this.colStepTypeCustom,
            this.colStepBackColor});
            this.dataGridViewStepType.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewStepType_CellDoubleClick);
            this.dataGridViewStepType.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewStepType_CellPainting);
            this.dataGridViewStepType.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewStepType_CellValidating);
            // 
            // tabPageStepType
            // 
            this.tabPageStepType.Name = "tabPageStepType";
            this.tabPageStepType.Text = "工步类型";
            this.tabPageStepType.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStepType.UseVisualStyleBackColor = true;
            this.tabPageStepType.Click += new System.EventHandler(this.panelStay_Click);
            // 
            // lblStepDefaultRecord
            // 
            this.lblStepDefaultRecord.Name = "lblStepDefaultRecord";
            this.lblStepDefaultRecord.AutoSize = true;
            this.lblStepDefaultRecord.Text = "默认记录间隔";
            this.lblStepDefaultRecord.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStepDefaultRecord.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtStepDefaultRecord
            // 
            this.txtStepDefaultRecord.Name = "txtStepDefaultRecord";
            this.txtStepDefaultRecord.Size = new System.Drawing.Size(100, 21);
            // 
            // flowLayoutPanelStepDefaultRecord
            // 
            this.flowLayoutPanelStepDefaultRecord.Name = "flowLayoutPanelStepDefaultRecord";
            this.flowLayoutPanelStepDefaultRecord.AutoSize = true;
            this.flowLayoutPanelStepDefaultRecord.WrapContents = false;
            // 
            // lblStepMinRecord
            // 
            this.lblStepMinRecord.Name = "lblStepMinRecord";
            this.lblStepMinRecord.AutoSize = true;
            this.lblStepMinRecord.Text = "最小记录间隔";
            this.lblStepMinRecord.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStepMinRecord.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtStepMinRecord
            // 
            this.txtStepMinRecord.Name = "txtStepMinRecord";
            this.txtStepMinRecord.Size = new System.Drawing.Size(100, 21);
            // 
            // flowLayoutPanelStepMinRecord
            // 
            this.flowLayoutPanelStepMinRecord.Name = "flowLayoutPanelStepMinRecord";
            this.flowLayoutPanelStepMinRecord.AutoSize = true;
            this.flowLayoutPanelStepMinRecord.WrapContents = false;
            // 
            // lblStepDefaultVoltH
            // 
            this.lblStepDefaultVoltH.Name = "lblStepDefaultVoltH";
            this.lblStepDefaultVoltH.AutoSize = true;
            this.lblStepDefaultVoltH.Text = "默认电压上限";
            this.lblStepDefaultVoltH.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStepDefaultVoltH.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtStepDefaultVoltH
            // 
            this.txtStepDefaultVoltH.Name = "txtStepDefaultVoltH";
            this.txtStepDefaultVoltH.Size = new System.Drawing.Size(100, 21);
            // 
            // flowLayoutPanelStepDefaultVoltH
            // 
            this.flowLayoutPanelStepDefaultVoltH.Name = "flowLayoutPanelStepDefaultVoltH";
            this.flowLayoutPanelStepDefaultVoltH.AutoSize = true;
            this.flowLayoutPanelStepDefaultVoltH.WrapContents = false;
            // 
            // lblStepDefaultVoltL
            // 
            this.lblStepDefaultVoltL.Name = "lblStepDefaultVoltL";
            this.lblStepDefaultVoltL.AutoSize = true;
            this.lblStepDefaultVoltL.Text = "默认电压下限";
            this.lblStepDefaultVoltL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStepDefaultVoltL.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtStepDefaultVoltL
            // 
            this.txtStepDefaultVoltL.Name = "txtStepDefaultVoltL";
            this.txtStepDefaultVoltL.Size = new System.Drawing.Size(100, 21);
            // 
            // flowLayoutPanelStepDefaultVoltL
            // 
            this.flowLayoutPanelStepDefaultVoltL.Name = "flowLayoutPanelStepDefaultVoltL";
            this.flowLayoutPanelStepDefaultVoltL.AutoSize = true;
            this.flowLayoutPanelStepDefaultVoltL.WrapContents = false;
            // 
            // lblStepDefaultCurrH
            // 
            this.lblStepDefaultCurrH.Name = "lblStepDefaultCurrH";
            this.lblStepDefaultCurrH.AutoSize = true;
            this.lblStepDefaultCurrH.Text = "默认电流上限";
            this.lblStepDefaultCurrH.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStepDefaultCurrH.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtStepDefaultCurrH
            // 
            this.txtStepDefaultCurrH.Name = "txtStepDefaultCurrH";
            this.txtStepDefaultCurrH.Size = new System.Drawing.Size(100, 21);
            // 
            // flowLayoutPanelStepDefaultCurrH
            // 
            this.flowLayoutPanelStepDefaultCurrH.Name = "flowLayoutPanelStepDefaultCurrH";
            this.flowLayoutPanelStepDefaultCurrH.AutoSize = true;
            this.flowLayoutPanelStepDefaultCurrH.WrapContents = false;
            // 
            // lblStepDefaultCurrL
            // 
            this.lblStepDefaultCurrL.Name = "lblStepDefaultCurrL";
            this.lblStepDefaultCurrL.AutoSize = true;
            this.lblStepDefaultCurrL.Text = "默认电流下限";
            this.lblStepDefaultCurrL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStepDefaultCurrL.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtStepDefaultCurrL
            // 
            this.txtStepDefaultCurrL.Name = "txtStepDefaultCurrL";
            this.txtStepDefaultCurrL.Size = new System.Drawing.Size(100, 21);
            // 
            // flowLayoutPanelStepDefaultCurrL
            // 
            this.flowLayoutPanelStepDefaultCurrL.Name = "flowLayoutPanelStepDefaultCurrL";
            this.flowLayoutPanelStepDefaultCurrL.AutoSize = true;
            this.flowLayoutPanelStepDefaultCurrL.WrapContents = false;
            // 
            // lblStepMinDuration
            // 
            this.lblStepMinDuration.Name = "lblStepMinDuration";
            this.lblStepMinDuration.AutoSize = true;
            this.lblStepMinDuration.Text = "最短持续时间";
            this.lblStepMinDuration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStepMinDuration.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtStepMinDuration
            // 
            this.txtStepMinDuration.Name = "txtStepMinDuration";
            this.txtStepMinDuration.Size = new System.Drawing.Size(100, 21);
            // 
            // flowLayoutPanelStepMinDuration
            // 
            this.flowLayoutPanelStepMinDuration.Name = "flowLayoutPanelStepMinDuration";
            this.flowLayoutPanelStepMinDuration.AutoSize = true;
            this.flowLayoutPanelStepMinDuration.WrapContents = false;
            // 
            // lblStepRangePercent
            // 
            this.lblStepRangePercent.Name = "lblStepRangePercent";
            this.lblStepRangePercent.AutoSize = true;
            this.lblStepRangePercent.Text = "量程百分比";
            this.lblStepRangePercent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStepRangePercent.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtStepRangePercent
            // 
            this.txtStepRangePercent.Name = "txtStepRangePercent";
            this.txtStepRangePercent.Size = new System.Drawing.Size(100, 21);
            // 
            // flowLayoutPanelStepRangePercent
            // 
            this.flowLayoutPanelStepRangePercent.Name = "flowLayoutPanelStepRangePercent";
            this.flowLayoutPanelStepRangePercent.AutoSize = true;
            this.flowLayoutPanelStepRangePercent.WrapContents = false;
            // 
            // lblStepCurrAbsDefault
            // 
            this.lblStepCurrAbsDefault.Name = "lblStepCurrAbsDefault";
            this.lblStepCurrAbsDefault.AutoSize = true;
            this.lblStepCurrAbsDefault.Text = "电流绝对值默认";
            this.lblStepCurrAbsDefault.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStepCurrAbsDefault.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtStepCurrAbsDefault
            // 
            this.txtStepCurrAbsDefault.Name = "txtStepCurrAbsDefault";
            this.txtStepCurrAbsDefault.Size = new System.Drawing.Size(100, 21);
            // 
            // flowLayoutPanelStepCurrAbsDefault
            // 
            this.flowLayoutPanelStepCurrAbsDefault.Name = "flowLayoutPanelStepCurrAbsDefault";
            this.flowLayoutPanelStepCurrAbsDefault.AutoSize = true;
            this.flowLayoutPanelStepCurrAbsDefault.WrapContents = false;
            // 
            // lblCanDbcCount
            // 
            this.lblCanDbcCount.Name = "lblCanDbcCount";
            this.lblCanDbcCount.AutoSize = true;
            this.lblCanDbcCount.Text = "CAN DBC 数量";
            this.lblCanDbcCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCanDbcCount.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtCanDbcCount
            // 
            this.txtCanDbcCount.Name = "txtCanDbcCount";
            this.txtCanDbcCount.Size = new System.Drawing.Size(100, 21);
            // 
            // flowLayoutPanelCanDbcCount
            // 
            this.flowLayoutPanelCanDbcCount.Name = "flowLayoutPanelCanDbcCount";
            this.flowLayoutPanelCanDbcCount.AutoSize = true;
            this.flowLayoutPanelCanDbcCount.WrapContents = false;
            // 
            // lblRs485Count
            // 
            this.lblRs485Count.Name = "lblRs485Count";
            this.lblRs485Count.AutoSize = true;
            this.lblRs485Count.Text = "RS485 数量";
            this.lblRs485Count.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRs485Count.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtRs485Count
            // 
            this.txtRs485Count.Name = "txtRs485Count";
            this.txtRs485Count.Size = new System.Drawing.Size(100, 21);
            // 
            // flowLayoutPanelRs485Count
            // 
            this.flowLayoutPanelRs485Count.Name = "flowLayoutPanelRs485Count";
            this.flowLayoutPanelRs485Count.AutoSize = true;
            this.flowLayoutPanelRs485Count.WrapContents = false;
            // 
            // lblCCCVChgCutoff
            // 
            this.lblCCCVChgCutoff.Name = "lblCCCVChgCutoff";
            this.lblCCCVChgCutoff.AutoSize = true;
            this.lblCCCVChgCutoff.Text = "恒流恒压充电截止电流";
            this.lblCCCVChgCutoff.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCCCVChgCutoff.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxStepCCCVChgCutoffCurr
            // 
            this.checkBoxStepCCCVChgCutoffCurr.Name = "checkBoxStepCCCVChgCutoffCurr";
            this.checkBoxStepCCCVChgCutoffCurr.AutoSize = true;
            this.checkBoxStepCCCVChgCutoffCurr.Text = "必须设置";
            // 
            // checkBoxStepCCCVChgNoCutoffCurr
            // 
            this.checkBoxStepCCCVChgNoCutoffCurr.Name = "checkBoxStepCCCVChgNoCutoffCurr";
            this.checkBoxStepCCCVChgNoCutoffCurr.AutoSize = true;
            this.checkBoxStepCCCVChgNoCutoffCurr.Text = "不必设置";
            // 
            // flowLayoutPanelCCCVChgCutoff
            // 
            this.flowLayoutPanelCCCVChgCutoff.Name = "flowLayoutPanelCCCVChgCutoff";
            this.flowLayoutPanelCCCVChgCutoff.AutoSize = true;
            this.flowLayoutPanelCCCVChgCutoff.WrapContents = false;
            // 
            // lblCCCVDCChgCutoff
            // 
            this.lblCCCVDCChgCutoff.Name = "lblCCCVDCChgCutoff";
            this.lblCCCVDCChgCutoff.AutoSize = true;
            this.lblCCCVDCChgCutoff.Text = "恒流恒压放电截止电流";
            this.lblCCCVDCChgCutoff.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCCCVDCChgCutoff.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxStepCCCVDCChgCutoffCurr
            // 
            this.checkBoxStepCCCVDCChgCutoffCurr.Name = "checkBoxStepCCCVDCChgCutoffCurr";
            this.checkBoxStepCCCVDCChgCutoffCurr.AutoSize = true;
            this.checkBoxStepCCCVDCChgCutoffCurr.Text = "必须设置";
            // 
            // checkBoxStepCCCVDCChgNoCutoffCurr
            // 
            this.checkBoxStepCCCVDCChgNoCutoffCurr.Name = "checkBoxStepCCCVDCChgNoCutoffCurr";
            this.checkBoxStepCCCVDCChgNoCutoffCurr.AutoSize = true;
            this.checkBoxStepCCCVDCChgNoCutoffCurr.Text = "不必设置";
            // 
            // flowLayoutPanelCCCVDCChgCutoff
            // 
            this.flowLayoutPanelCCCVDCChgCutoff.Name = "flowLayoutPanelCCCVDCChgCutoff";
            this.flowLayoutPanelCCCVDCChgCutoff.AutoSize = true;
            this.flowLayoutPanelCCCVDCChgCutoff.WrapContents = false;
            // 
            // lblCVChgCutoff
            // 
            this.lblCVChgCutoff.Name = "lblCVChgCutoff";
            this.lblCVChgCutoff.AutoSize = true;
            this.lblCVChgCutoff.Text = "恒压充电截止电流";
            this.lblCVChgCutoff.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCVChgCutoff.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxStepCVChgCutoffCurr
            // 
            this.checkBoxStepCVChgCutoffCurr.Name = "checkBoxStepCVChgCutoffCurr";
            this.checkBoxStepCVChgCutoffCurr.AutoSize = true;
            this.checkBoxStepCVChgCutoffCurr.Text = "必须设置";
            // 
            // checkBoxStepCVChgNoCutoffCurr
            // 
            this.checkBoxStepCVChgNoCutoffCurr.Name = "checkBoxStepCVChgNoCutoffCurr";
            this.checkBoxStepCVChgNoCutoffCurr.AutoSize = true;
            this.checkBoxStepCVChgNoCutoffCurr.Text = "不必设置";
            // 
            // flowLayoutPanelCVChgCutoff
            // 
            this.flowLayoutPanelCVChgCutoff.Name = "flowLayoutPanelCVChgCutoff";
            this.flowLayoutPanelCVChgCutoff.AutoSize = true;
            this.flowLayoutPanelCVChgCutoff.WrapContents = false;
            // 
            // lblCVDChgCutoff
            // 
            this.lblCVDChgCutoff.Name = "lblCVDChgCutoff";
            this.lblCVDChgCutoff.AutoSize = true;
            this.lblCVDChgCutoff.Text = "恒压放电截止电流";
            this.lblCVDChgCutoff.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCVDChgCutoff.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxStepCVDChgCutoffCurr
            // 
            this.checkBoxStepCVDChgCutoffCurr.Name = "checkBoxStepCVDChgCutoffCurr";
            this.checkBoxStepCVDChgCutoffCurr.AutoSize = true;
            this.checkBoxStepCVDChgCutoffCurr.Text = "必须设置";
            // 
            // checkBoxStepCVDChgNoCutoffCurr
            // 
            this.checkBoxStepCVDChgNoCutoffCurr.Name = "checkBoxStepCVDChgNoCutoffCurr";
            this.checkBoxStepCVDChgNoCutoffCurr.AutoSize = true;
            this.checkBoxStepCVDChgNoCutoffCurr.Text = "不必设置";
            // 
            // flowLayoutPanelCVDChgCutoff
            // 
            this.flowLayoutPanelCVDChgCutoff.Name = "flowLayoutPanelCVDChgCutoff";
            this.flowLayoutPanelCVDChgCutoff.AutoSize = true;
            this.flowLayoutPanelCVDChgCutoff.WrapContents = false;
            // 
            // lblPCCCVChgCutoff
            // 
            this.lblPCCCVChgCutoff.Name = "lblPCCCVChgCutoff";
            this.lblPCCCVChgCutoff.AutoSize = true;
            this.lblPCCCVChgCutoff.Text = "恒功率恒流恒压充电截止电流";
            this.lblPCCCVChgCutoff.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPCCCVChgCutoff.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxStepPCCCVChgCutoffCurr
            // 
            this.checkBoxStepPCCCVChgCutoffCurr.Name = "checkBoxStepPCCCVChgCutoffCurr";
            this.checkBoxStepPCCCVChgCutoffCurr.AutoSize = true;
            this.checkBoxStepPCCCVChgCutoffCurr.Text = "必须设置";
            // 
            // checkBoxStepPCCCVChgNoCutoffCurr
            // 
            this.checkBoxStepPCCCVChgNoCutoffCurr.Name = "checkBoxStepPCCCVChgNoCutoffCurr";
            this.checkBoxStepPCCCVChgNoCutoffCurr.AutoSize = true;
            this.checkBoxStepPCCCVChgNoCutoffCurr.Text = "不必设置";
            // 
            // flowLayoutPanelPCCCVChgCutoff
            // 
            this.flowLayoutPanelPCCCVChgCutoff.Name = "flowLayoutPanelPCCCVChgCutoff";
            this.flowLayoutPanelPCCCVChgCutoff.AutoSize = true;
            this.flowLayoutPanelPCCCVChgCutoff.WrapContents = false;
            // 
            // lblRecordRangeLimit
            // 
            this.lblRecordRangeLimit.Name = "lblRecordRangeLimit";
            this.lblRecordRangeLimit.AutoSize = true;
            this.lblRecordRangeLimit.Text = "记录值小于千分之一量程";
            this.lblRecordRangeLimit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRecordRangeLimit.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxStepRecordRangeLimitNoTip
            // 
            this.checkBoxStepRecordRangeLimitNoTip.Name = "checkBoxStepRecordRangeLimitNoTip";
            this.checkBoxStepRecordRangeLimitNoTip.AutoSize = true;
            this.checkBoxStepRecordRangeLimitNoTip.Text = "不提示";
            // 
            // checkBoxStepRecordRangeLimitTip
            // 
            this.checkBoxStepRecordRangeLimitTip.Name = "checkBoxStepRecordRangeLimitTip";
            this.checkBoxStepRecordRangeLimitTip.AutoSize = true;
            this.checkBoxStepRecordRangeLimitTip.Text = "提示";
            // 
            // checkBoxStepRecordRangeLimitForbit
            // 
            this.checkBoxStepRecordRangeLimitForbit.Name = "checkBoxStepRecordRangeLimitForbit";
            this.checkBoxStepRecordRangeLimitForbit.AutoSize = true;
            this.checkBoxStepRecordRangeLimitForbit.Text = "禁止";
            // 
            // flowLayoutPanelRecordRangeLimit
            // 
            this.flowLayoutPanelRecordRangeLimit.Name = "flowLayoutPanelRecordRangeLimit";
            this.flowLayoutPanelRecordRangeLimit.AutoSize = true;
            this.flowLayoutPanelRecordRangeLimit.WrapContents = false;
            // 
            // lblRangeLimit
            // 
            this.lblRangeLimit.Name = "lblRangeLimit";
            this.lblRangeLimit.AutoSize = true;
            this.lblRangeLimit.Text = "工步值小于千分之一量程";
            this.lblRangeLimit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRangeLimit.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxStepRangeLimitNoTip
            // 
            this.checkBoxStepRangeLimitNoTip.Name = "checkBoxStepRangeLimitNoTip";
            this.checkBoxStepRangeLimitNoTip.AutoSize = true;
            this.checkBoxStepRangeLimitNoTip.Text = "不提示";
            // 
            // checkBoxStepRangeLimitTip
            // 
            this.checkBoxStepRangeLimitTip.Name = "checkBoxStepRangeLimitTip";
            this.checkBoxStepRangeLimitTip.AutoSize = true;
            this.checkBoxStepRangeLimitTip.Text = "提示";
            // 
            // checkBoxStepRangeLimitForbit
            // 
            this.checkBoxStepRangeLimitForbit.Name = "checkBoxStepRangeLimitForbit";
            this.checkBoxStepRangeLimitForbit.AutoSize = true;
            this.checkBoxStepRangeLimitForbit.Text = "禁止";
            // 
            // flowLayoutPanelRangeLimit
            // 
            this.flowLayoutPanelRangeLimit.Name = "flowLayoutPanelRangeLimit";
            this.flowLayoutPanelRangeLimit.AutoSize = true;
            this.flowLayoutPanelRangeLimit.WrapContents = false;
            // 
            // lblCCToCV
            // 
            this.lblCCToCV.Name = "lblCCToCV";
            this.lblCCToCV.AutoSize = true;
            this.lblCCToCV.Text = "恒流转恒压";
            this.lblCCToCV.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCCToCV.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxStepCCToCVYes
            // 
            this.checkBoxStepCCToCVYes.Name = "checkBoxStepCCToCVYes";
            this.checkBoxStepCCToCVYes.AutoSize = true;
            this.checkBoxStepCCToCVYes.Text = "是";
            // 
            // checkBoxStepCCToCVNo
            // 
            this.checkBoxStepCCToCVNo.Name = "checkBoxStepCCToCVNo";
            this.checkBoxStepCCToCVNo.AutoSize = true;
            this.checkBoxStepCCToCVNo.Text = "否";
            // 
            // flowLayoutPanelCCToCV
            // 
            this.flowLayoutPanelCCToCV.Name = "flowLayoutPanelCCToCV";
            this.flowLayoutPanelCCToCV.AutoSize = true;
            this.flowLayoutPanelCCToCV.WrapContents = false;
            // 
            // lblCCToCVCurr
            // 
            this.lblCCToCVCurr.Name = "lblCCToCVCurr";
            this.lblCCToCVCurr.AutoSize = true;
            this.lblCCToCVCurr.Text = "恒流转恒压电流";
            this.lblCCToCVCurr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCCToCVCurr.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxStepCCToCVCurrYes
            // 
            this.checkBoxStepCCToCVCurrYes.Name = "checkBoxStepCCToCVCurrYes";
            this.checkBoxStepCCToCVCurrYes.AutoSize = true;
            this.checkBoxStepCCToCVCurrYes.Text = "是";
            // 
            // checkBoxStepCCToCVCurrNo
            // 
            this.checkBoxStepCCToCVCurrNo.Name = "checkBoxStepCCToCVCurrNo";
            this.checkBoxStepCCToCVCurrNo.AutoSize = true;
            this.checkBoxStepCCToCVCurrNo.Text = "否";
            // 
            // flowLayoutPanelCCToCVCurr
            // 
            this.flowLayoutPanelCCToCVCurr.Name = "flowLayoutPanelCCToCVCurr";
            this.flowLayoutPanelCCToCVCurr.AutoSize = true;
            this.flowLayoutPanelCCToCVCurr.WrapContents = false;
            // 
            // lblDCToDV
            // 
            this.lblDCToDV.Name = "lblDCToDV";
            this.lblDCToDV.AutoSize = true;
            this.lblDCToDV.Text = "恒流放电转恒压放电";
            this.lblDCToDV.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDCToDV.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxStepDCToDVYes
            // 
            this.checkBoxStepDCToDVYes.Name = "checkBoxStepDCToDVYes";
            this.checkBoxStepDCToDVYes.AutoSize = true;
            this.checkBoxStepDCToDVYes.Text = "是";
            // 
            // checkBoxStepDCToDVNo
            // 
            this.checkBoxStepDCToDVNo.Name = "checkBoxStepDCToDVNo";
            this.checkBoxStepDCToDVNo.AutoSize = true;
            this.checkBoxStepDCToDVNo.Text = "否";
            // 
            // flowLayoutPanelDCToDV
            // 
            this.flowLayoutPanelDCToDV.Name = "flowLayoutPanelDCToDV";
            this.flowLayoutPanelDCToDV.AutoSize = true;
            this.flowLayoutPanelDCToDV.WrapContents = false;
            // 
            // lblDCToDVCurr
            // 
            this.lblDCToDVCurr.Name = "lblDCToDVCurr";
            this.lblDCToDVCurr.AutoSize = true;
            this.lblDCToDVCurr.Text = "恒流放电转恒压放电电流";
            this.lblDCToDVCurr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDCToDVCurr.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxStepDCToDVCurrYes
            // 
            this.checkBoxStepDCToDVCurrYes.Name = "checkBoxStepDCToDVCurrYes";
            this.checkBoxStepDCToDVCurrYes.AutoSize = true;
            this.checkBoxStepDCToDVCurrYes.Text = "是";
            // 
            // checkBoxStepDCToDVCurrNo
            // 
            this.checkBoxStepDCToDVCurrNo.Name = "checkBoxStepDCToDVCurrNo";
            this.checkBoxStepDCToDVCurrNo.AutoSize = true;
            this.checkBoxStepDCToDVCurrNo.Text = "否";
            // 
            // flowLayoutPanelDCToDVCurr
            // 
            this.flowLayoutPanelDCToDVCurr.Name = "flowLayoutPanelDCToDVCurr";
            this.flowLayoutPanelDCToDVCurr.AutoSize = true;
            this.flowLayoutPanelDCToDVCurr.WrapContents = false;
            // 
            // lblCutofflimit
            // 
            this.lblCutofflimit.Name = "lblCutofflimit";
            this.lblCutofflimit.AutoSize = true;
            this.lblCutofflimit.Text = "恒压充电判断截止限制";
            this.lblCutofflimit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCutofflimit.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkcutofflimit
            // 
            this.checkcutofflimit.Name = "checkcutofflimit";
            this.checkcutofflimit.AutoSize = true;
            this.checkcutofflimit.Text = "是";
            // 
            // checkBoxcutofflimitNO
            // 
            this.checkBoxcutofflimitNO.Name = "checkBoxcutofflimitNO";
            this.checkBoxcutofflimitNO.AutoSize = true;
            this.checkBoxcutofflimitNO.Text = "否";
            // 
            // flowLayoutPanelCutofflimit
            // 
            this.flowLayoutPanelCutofflimit.Name = "flowLayoutPanelCutofflimit";
            this.flowLayoutPanelCutofflimit.AutoSize = true;
            this.flowLayoutPanelCutofflimit.WrapContents = false;
            // 
            // lblNominalCap
            // 
            this.lblNominalCap.Name = "lblNominalCap";
            this.lblNominalCap.AutoSize = true;
            this.lblNominalCap.Text = "标称容量";
            this.lblNominalCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNominalCap.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // checkBoxNominalSpecificCap
            // 
            this.checkBoxNominalSpecificCap.Name = "checkBoxNominalSpecificCap";
            this.checkBoxNominalSpecificCap.AutoSize = true;
            this.checkBoxNominalSpecificCap.Text = "比容量";
            // 
            // checkBoxNominalCap
            // 
            this.checkBoxNominalCap.Name = "checkBoxNominalCap";
            this.checkBoxNominalCap.AutoSize = true;
            this.checkBoxNominalCap.Text = "容量";
            // 
            // flowLayoutPanelNominalCap
            // 
            this.flowLayoutPanelNominalCap.Name = "flowLayoutPanelNominalCap";
            this.flowLayoutPanelNominalCap.AutoSize = true;
            this.flowLayoutPanelNominalCap.WrapContents = false;
            // 
            // checkBoxStepLoadAtlPrtInSingleStep
            // 
            this.checkBoxStepLoadAtlPrtInSingleStep.Name = "checkBoxStepLoadAtlPrtInSingleStep";
            this.checkBoxStepLoadAtlPrtInSingleStep.AutoSize = true;
            this.checkBoxStepLoadAtlPrtInSingleStep.Text = "单工步可加载保护";
            // 
            // checkBoxStepHideCtrlStepID
            // 
            this.checkBoxStepHideCtrlStepID.Name = "checkBoxStepHideCtrlStepID";
            this.checkBoxStepHideCtrlStepID.AutoSize = true;
            this.checkBoxStepHideCtrlStepID.Text = "隐藏控制工步号";
            // 
            // checkBoxCheckWhenSave
            // 
            this.checkBoxCheckWhenSave.Name = "checkBoxCheckWhenSave";
            this.checkBoxCheckWhenSave.AutoSize = true;
            this.checkBoxCheckWhenSave.Text = "保存时检查工步";
            // 
            // checkBoxAllowEidtXwDbc
            // 
            this.checkBoxAllowEidtXwDbc.Name = "checkBoxAllowEidtXwDbc";
            this.checkBoxAllowEidtXwDbc.AutoSize = true;
            this.checkBoxAllowEidtXwDbc.Text = "允许编辑xwdbc";
            // 
            // lblStepPTN
            // 
            this.lblStepPTN.Name = "lblStepPTN";
            this.lblStepPTN.AutoSize = true;
            this.lblStepPTN.Text = "工步默认路径";
            this.lblStepPTN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStepPTN.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // txtStepPTN
            // 
            this.txtStepPTN.Name = "txtStepPTN";
            this.txtStepPTN.Size = new System.Drawing.Size(300, 21);
            // 
            // btnStepPTN
            // 
            this.btnStepPTN.Name = "btnStepPTN";
            this.btnStepPTN.Size = new System.Drawing.Size(75, 23);
            this.btnStepPTN.Text = "...";
            this.btnStepPTN.UseVisualStyleBackColor = true;
            this.btnStepPTN.Click += new System.EventHandler(this.btnStepPTN_Click);
            // 
            // checkBoxStepPTN
            // 
            this.checkBoxStepPTN.Name = "checkBoxStepPTN";
            this.checkBoxStepPTN.AutoSize = true;
            this.checkBoxStepPTN.Text = "允许修改路径";
            // 
            // flowLayoutPanelStepPTN
            // 
            this.flowLayoutPanelStepPTN.Name = "flowLayoutPanelStepPTN";
            this.flowLayoutPanelStepPTN.AutoSize = true;
            this.flowLayoutPanelStepPTN.WrapContents = false;
            // 
            // flowLayoutPanelStepCheck
            // 
            this.flowLayoutPanelStepCheck.Name = "flowLayoutPanelStepCheck";
            this.flowLayoutPanelStepCheck.AutoSize = false;
            this.flowLayoutPanelStepCheck.WrapContents = false;
            this.flowLayoutPanelStepCheck.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelStepCheck.AutoScroll = true;
            this.flowLayoutPanelStepCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tabPageStepCheck
            // 
            this.tabPageStepCheck.Name = "tabPageStepCheck";
            this.tabPageStepCheck.Text = "工步检查";
            this.tabPageStepCheck.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStepCheck.UseVisualStyleBackColor = true;
            this.tabPageStepCheck.Click += new System.EventHandler(this.panelStay_Click);
            // 
            // colStepMustSetValueType
            // 
            this.colStepMustSetValueType.Name = "colStepMustSetValueType";
            this.colStepMustSetValueType.HeaderText = "保护项";
            this.colStepMustSetValueType.ReadOnly = true;
            // 
            // colStepMustSetCheckSingle
            // 
            this.colStepMustSetCheckSingle.Name = "colStepMustSetCheckSingle";
            this.colStepMustSetCheckSingle.HeaderText = "单工步必须设置";
            // 
            // colStepMustStepCheckGloble
            // 
            this.colStepMustStepCheckGloble.Name = "colStepMustStepCheckGloble";
            this.colStepMustStepCheckGloble.HeaderText = "全局必须设置";
            // 
            // colStepMustSetTipOnly
            // 
            this.colStepMustSetTipOnly.Name = "colStepMustSetTipOnly";
            this.colStepMustSetTipOnly.HeaderText = "仅提示";
            // 
            // dataGridViewMustSet
            // 
            this.dataGridViewMustSet.Name = "dataGridViewMustSet";
            this.dataGridViewMustSet.AllowUserToAddRows = false;
            this.dataGridViewMustSet.AllowUserToDeleteRows = false;
            this.dataGridViewMustSet.RowHeadersVisible = false;
            this.dataGridViewMustSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMustSet.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewMustSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMustSet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStepMustSetValueType,
            this.colStepMustSetCheckSingle,
            this.colStepMustStepCheckGloble,
            this.colStepMustSetTipOnly});
            // 
            // checkBoxStepMustSetCreator
            // 
            this.checkBoxStepMustSetCreator.Name = "checkBoxStepMustSetCreator";
            this.checkBoxStepMustSetCreator.AutoSize = true;
            this.checkBoxStepMustSetCreator.Text = "必须填写创建者";
            // 
            // checkBoxStepMustSetSn
            // 
            this.checkBoxStepMustSetSn.Name = "checkBoxStepMustSetSn";
            this.checkBoxStepMustSetSn.AutoSize = true;
            this.checkBoxStepMustSetSn.Text = "必须填写条码";
            // 
            // checkBoxStepMustSetRemark
            // 
            this.checkBoxStepMustSetRemark.Name = "checkBoxStepMustSetRemark";
            this.checkBoxStepMustSetRemark.AutoSize = true;
            this.checkBoxStepMustSetRemark.Text = "必须填写备注";
            // 
            // flowLayoutPanelMustSet
            // 
            this.flowLayoutPanelMustSet.Name = "flowLayoutPanelMustSet";
            this.flowLayoutPanelMustSet.AutoSize = true;
            this.flowLayoutPanelMustSet.WrapContents = false;
            this.flowLayoutPanelMustSet.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // tabPageMustSet
            // 
            this.tabPageMustSet.Name = "tabPageMustSet";
            this.tabPageMustSet.Text = "必须设置";
            this.tabPageMustSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMustSet.UseVisualStyleBackColor = true;
            this.tabPageMustSet.Click += new System.EventHandler(this.panelStay_Click);
            // 
            // colName
            // 
            this.colName.Name = "colName";
            this.colName.HeaderText = "名称";
            this.colName.ReadOnly = true;
            // 
            // colHide
            // 
            this.colHide.Name = "colHide";
            this.colHide.HeaderText = "隐藏";
            // 
            // dataGridViewTabHide
            // 
            this.dataGridViewTabHide.Name = "dataGridViewTabHide";
            this.dataGridViewTabHide.AllowUserToAddRows = false;
            this.dataGridViewTabHide.AllowUserToDeleteRows = false;
            this.dataGridViewTabHide.RowHeadersVisible = false;
            this.dataGridViewTabHide.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTabHide.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTabHide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTabHide.VirtualMode = true;
            this.dataGridViewTabHide.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colHide});
            this.dataGridViewTabHide.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewTabHide_CellValueNeeded);
            this.dataGridViewTabHide.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewTabHide_CellValuePushed);
            // 
            // tabPageHide
            // 
            this.tabPageHide.Name = "tabPageHide";
            this.tabPageHide.Text = "隐藏项";
            this.tabPageHide.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHide.UseVisualStyleBackColor = true;
            this.tabPageHide.Click += new System.EventHandler(this.panelStay_Click);
            // 
            // flowLayoutPanelStartMode
            // 
            this.flowLayoutPanelStartMode.Name = "flowLayoutPanelStartMode";
            this.flowLayoutPanelStartMode.AutoScroll = true;
            this.flowLayoutPanelStartMode.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tabPageStartMode
            // 
            this.tabPageStartMode.Name = "tabPageStartMode";
            this.tabPageStartMode.Text = "启动模式";
            this.tabPageStartMode.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStartMode.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnExport
            // 
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.Text = "导入";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // panelStay
            // 
            this.panelStay.Name = "panelStay";
            this.panelStay.Size = new System.Drawing.Size(1, 1);
            // 
            // flowLayoutPanelBottom
            // 
            this.flowLayoutPanelBottom.Name = "flowLayoutPanelBottom";
            this.flowLayoutPanelBottom.AutoSize = false;
            this.flowLayoutPanelBottom.WrapContents = false;
            this.flowLayoutPanelBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanelBottom.Height = 34;
            this.tableLayoutPanelUnit.Controls.Add(this.lblUnitHead, 1, 0);
            this.tableLayoutPanelUnit.Controls.Add(this.lblRadioHead, 2, 0);
            this.tableLayoutPanelUnit.Controls.Add(this.lblTime, 0, 1);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxTime, 1, 1);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioTime, 2, 1);
            this.tableLayoutPanelUnit.Controls.Add(this.lblStepTime, 0, 2);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxStepTime, 1, 2);
            this.tableLayoutPanelUnit.Controls.Add(this.lblVolt, 0, 3);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxVolt, 1, 3);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioVolt, 2, 3);
            this.tableLayoutPanelUnit.Controls.Add(this.lblCurr, 0, 4);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxCurr, 1, 4);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioCurr, 2, 4);
            this.tableLayoutPanelUnit.Controls.Add(this.lblCap, 0, 5);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxCap, 1, 5);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioCap, 2, 5);
            this.tableLayoutPanelUnit.Controls.Add(this.lblEng, 0, 6);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxEng, 1, 6);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioEng, 2, 6);
            this.tableLayoutPanelUnit.Controls.Add(this.lblPow, 0, 7);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxPow, 1, 7);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioPow, 2, 7);
            this.tableLayoutPanelUnit.Controls.Add(this.lblIR, 0, 8);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxIR, 1, 8);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioIr, 2, 8);
            this.tableLayoutPanelUnit.Controls.Add(this.lblTemp, 0, 9);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxTemp, 1, 9);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioTemp, 2, 9);
            this.tableLayoutPanelUnit.Controls.Add(this.lblWeight, 0, 10);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxWeight, 1, 10);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioWeight, 2, 10);
            this.tableLayoutPanelUnit.Controls.Add(this.lblF, 0, 11);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxF, 1, 11);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioF, 2, 11);
            this.tableLayoutPanelUnit.Controls.Add(this.lblPa, 0, 12);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxPa, 1, 12);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioPa, 2, 12);
            this.tableLayoutPanelUnit.Controls.Add(this.lblLength, 0, 13);
            this.tableLayoutPanelUnit.Controls.Add(this.comboBoxLength, 1, 13);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRadioLength, 2, 13);
            this.tableLayoutPanelUnit.Controls.Add(this.lblRangeVolt, 0, 14);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRangeVolt, 1, 14);
            this.tableLayoutPanelUnit.Controls.Add(this.lblRangeCurr, 0, 15);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRangeCurr, 1, 15);
            this.tableLayoutPanelUnit.Controls.Add(this.lblRangeAuxVolt, 0, 16);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRangeAuxVolt, 1, 16);
            this.tableLayoutPanelUnit.Controls.Add(this.lblRangeAuxTemp, 0, 17);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRangeAuxTemp, 1, 17);
            this.tableLayoutPanelUnit.Controls.Add(this.lblRange1, 0, 18);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRange1, 1, 18);
            this.tableLayoutPanelUnit.Controls.Add(this.lblRange2, 0, 19);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRange2, 1, 19);
            this.tableLayoutPanelUnit.Controls.Add(this.lblRange3, 0, 20);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRange3, 1, 20);
            this.tableLayoutPanelUnit.Controls.Add(this.lblRange4, 0, 21);
            this.tableLayoutPanelUnit.Controls.Add(this.txtRange4, 1, 21);
            this.tableLayoutPanelUnit.Controls.Add(this.cb9SDev, 1, 22);
            this.tabPageUnit.Controls.Add(this.tableLayoutPanelUnit);
            this.flowLayoutPanelStepColBtn.Controls.Add(this.btnStepColUp);
            this.flowLayoutPanelStepColBtn.Controls.Add(this.btnStepColDown);
            this.flowLayoutPanelStepColBtn.Controls.Add(this.btnToRigth);
            this.flowLayoutPanelStepColBtn.Controls.Add(this.btnToRightAll);
            this.flowLayoutPanelStepColBtn.Controls.Add(this.btnToLeft);
            this.flowLayoutPanelStepColBtn.Controls.Add(this.btnToLeftAll);
            this.tabPageStepCol.Controls.Add(this.dataGridViewStepColHide);
            this.tabPageStepCol.Controls.Add(this.flowLayoutPanelStepColBtn);
            this.tabPageStepCol.Controls.Add(this.dataGridViewStepColShow);
            this.tabPageStepType.Controls.Add(this.dataGridViewStepType);
            this.flowLayoutPanelStepDefaultRecord.Controls.Add(this.lblStepDefaultRecord);
            this.flowLayoutPanelStepDefaultRecord.Controls.Add(this.txtStepDefaultRecord);
            this.flowLayoutPanelStepMinRecord.Controls.Add(this.lblStepMinRecord);
            this.flowLayoutPanelStepMinRecord.Controls.Add(this.txtStepMinRecord);
            this.flowLayoutPanelStepDefaultVoltH.Controls.Add(this.lblStepDefaultVoltH);
            this.flowLayoutPanelStepDefaultVoltH.Controls.Add(this.txtStepDefaultVoltH);
            this.flowLayoutPanelStepDefaultVoltL.Controls.Add(this.lblStepDefaultVoltL);
            this.flowLayoutPanelStepDefaultVoltL.Controls.Add(this.txtStepDefaultVoltL);
            this.flowLayoutPanelStepDefaultCurrH.Controls.Add(this.lblStepDefaultCurrH);
            this.flowLayoutPanelStepDefaultCurrH.Controls.Add(this.txtStepDefaultCurrH);
            this.flowLayoutPanelStepDefaultCurrL.Controls.Add(this.lblStepDefaultCurrL);
            this.flowLayoutPanelStepDefaultCurrL.Controls.Add(this.txtStepDefaultCurrL);
            this.flowLayoutPanelStepMinDuration.Controls.Add(this.lblStepMinDuration);
            this.flowLayoutPanelStepMinDuration.Controls.Add(this.txtStepMinDuration);
            this.flowLayoutPanelStepRangePercent.Controls.Add(this.lblStepRangePercent);
            this.flowLayoutPanelStepRangePercent.Controls.Add(this.txtStepRangePercent);
            this.flowLayoutPanelStepCurrAbsDefault.Controls.Add(this.lblStepCurrAbsDefault);
            this.flowLayoutPanelStepCurrAbsDefault.Controls.Add(this.txtStepCurrAbsDefault);
            this.flowLayoutPanelCanDbcCount.Controls.Add(this.lblCanDbcCount);
            this.flowLayoutPanelCanDbcCount.Controls.Add(this.txtCanDbcCount);
            this.flowLayoutPanelRs485Count.Controls.Add(this.lblRs485Count);
            this.flowLayoutPanelRs485Count.Controls.Add(this.txtRs485Count);
            this.flowLayoutPanelCCCVChgCutoff.Controls.Add(this.lblCCCVChgCutoff);
            this.flowLayoutPanelCCCVChgCutoff.Controls.Add(this.checkBoxStepCCCVChgCutoffCurr);
            this.flowLayoutPanelCCCVChgCutoff.Controls.Add(this.checkBoxStepCCCVChgNoCutoffCurr);
            this.flowLayoutPanelCCCVDCChgCutoff.Controls.Add(this.lblCCCVDCChgCutoff);
            this.flowLayoutPanelCCCVDCChgCutoff.Controls.Add(this.checkBoxStepCCCVDCChgCutoffCurr);
            this.flowLayoutPanelCCCVDCChgCutoff.Controls.Add(this.checkBoxStepCCCVDCChgNoCutoffCurr);
            this.flowLayoutPanelCVChgCutoff.Controls.Add(this.lblCVChgCutoff);
            this.flowLayoutPanelCVChgCutoff.Controls.Add(this.checkBoxStepCVChgCutoffCurr);
            this.flowLayoutPanelCVChgCutoff.Controls.Add(this.checkBoxStepCVChgNoCutoffCurr);
            this.flowLayoutPanelCVDChgCutoff.Controls.Add(this.lblCVDChgCutoff);
            this.flowLayoutPanelCVDChgCutoff.Controls.Add(this.checkBoxStepCVDChgCutoffCurr);
            this.flowLayoutPanelCVDChgCutoff.Controls.Add(this.checkBoxStepCVDChgNoCutoffCurr);
            this.flowLayoutPanelPCCCVChgCutoff.Controls.Add(this.lblPCCCVChgCutoff);
            this.flowLayoutPanelPCCCVChgCutoff.Controls.Add(this.checkBoxStepPCCCVChgCutoffCurr);
            this.flowLayoutPanelPCCCVChgCutoff.Controls.Add(this.checkBoxStepPCCCVChgNoCutoffCurr);
            this.flowLayoutPanelRecordRangeLimit.Controls.Add(this.lblRecordRangeLimit);
            this.flowLayoutPanelRecordRangeLimit.Controls.Add(this.checkBoxStepRecordRangeLimitNoTip);
            this.flowLayoutPanelRecordRangeLimit.Controls.Add(this.checkBoxStepRecordRangeLimitTip);
            this.flowLayoutPanelRecordRangeLimit.Controls.Add(this.checkBoxStepRecordRangeLimitForbit);
            this.flowLayoutPanelRangeLimit.Controls.Add(this.lblRangeLimit);
            this.flowLayoutPanelRangeLimit.Controls.Add(this.checkBoxStepRangeLimitNoTip);
            this.flowLayoutPanelRangeLimit.Controls.Add(this.checkBoxStepRangeLimitTip);
            this.flowLayoutPanelRangeLimit.Controls.Add(this.checkBoxStepRangeLimitForbit);
            this.flowLayoutPanelCCToCV.Controls.Add(this.lblCCToCV);
            this.flowLayoutPanelCCToCV.Controls.Add(this.checkBoxStepCCToCVYes);
            this.flowLayoutPanelCCToCV.Controls.Add(this.checkBoxStepCCToCVNo);
            this.flowLayoutPanelCCToCVCurr.Controls.Add(this.lblCCToCVCurr);
            this.flowLayoutPanelCCToCVCurr.Controls.Add(this.checkBoxStepCCToCVCurrYes);
            this.flowLayoutPanelCCToCVCurr.Controls.Add(this.checkBoxStepCCToCVCurrNo);
            this.flowLayoutPanelDCToDV.Controls.Add(this.lblDCToDV);
            this.flowLayoutPanelDCToDV.Controls.Add(this.checkBoxStepDCToDVYes);
            this.flowLayoutPanelDCToDV.Controls.Add(this.checkBoxStepDCToDVNo);
            this.flowLayoutPanelDCToDVCurr.Controls.Add(this.lblDCToDVCurr);
            this.flowLayoutPanelDCToDVCurr.Controls.Add(this.checkBoxStepDCToDVCurrYes);
            this.flowLayoutPanelDCToDVCurr.Controls.Add(this.checkBoxStepDCToDVCurrNo);
            this.flowLayoutPanelCutofflimit.Controls.Add(this.lblCutofflimit);
            this.flowLayoutPanelCutofflimit.Controls.Add(this.checkcutofflimit);
            this.flowLayoutPanelCutofflimit.Controls.Add(this.checkBoxcutofflimitNO);
            this.flowLayoutPanelNominalCap.Controls.Add(this.lblNominalCap);
            this.flowLayoutPanelNominalCap.Controls.Add(this.checkBoxNominalSpecificCap);
            this.flowLayoutPanelNominalCap.Controls.Add(this.checkBoxNominalCap);
            this.flowLayoutPanelStepPTN.Controls.Add(this.lblStepPTN);
            this.flowLayoutPanelStepPTN.Controls.Add(this.txtStepPTN);
            this.flowLayoutPanelStepPTN.Controls.Add(this.btnStepPTN);
            this.flowLayoutPanelStepPTN.Controls.Add(this.checkBoxStepPTN);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelStepDefaultRecord);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelStepMinRecord);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelStepDefaultVoltH);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelStepDefaultVoltL);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelStepDefaultCurrH);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelStepDefaultCurrL);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelStepMinDuration);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelStepRangePercent);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelStepCurrAbsDefault);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelCanDbcCount);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelRs485Count);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelCCCVChgCutoff);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelCCCVDCChgCutoff);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelCVChgCutoff);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelCVDChgCutoff);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelPCCCVChgCutoff);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelRecordRangeLimit);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelRangeLimit);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelCCToCV);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelCCToCVCurr);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelDCToDV);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelDCToDVCurr);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelCutofflimit);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelNominalCap);
            this.flowLayoutPanelStepCheck.Controls.Add(this.checkBoxStepLoadAtlPrtInSingleStep);
            this.flowLayoutPanelStepCheck.Controls.Add(this.checkBoxStepHideCtrlStepID);
            this.flowLayoutPanelStepCheck.Controls.Add(this.checkBoxCheckWhenSave);
            this.flowLayoutPanelStepCheck.Controls.Add(this.checkBoxAllowEidtXwDbc);
            this.flowLayoutPanelStepCheck.Controls.Add(this.flowLayoutPanelStepPTN);
            this.tabPageStepCheck.Controls.Add(this.flowLayoutPanelStepCheck);
            this.flowLayoutPanelMustSet.Controls.Add(this.checkBoxStepMustSetCreator);
            this.flowLayoutPanelMustSet.Controls.Add(this.checkBoxStepMustSetSn);
            this.flowLayoutPanelMustSet.Controls.Add(this.checkBoxStepMustSetRemark);
            this.tabPageMustSet.Controls.Add(this.dataGridViewMustSet);
            this.tabPageMustSet.Controls.Add(this.flowLayoutPanelMustSet);
            this.tabPageHide.Controls.Add(this.dataGridViewTabHide);
            this.tabControl1.Controls.Add(this.tabPageUnit);
            this.tabControl1.Controls.Add(this.tabPageStepCol);
            this.tabControl1.Controls.Add(this.tabPageStepType);
            this.tabControl1.Controls.Add(this.tabPageStepCheck);
            this.tabControl1.Controls.Add(this.tabPageMustSet);
            this.tabControl1.Controls.Add(this.tabPageHide);
            this.tabPageStartMode.Controls.Add(this.flowLayoutPanelStartMode);
            this.tabControl1.Controls.Add(this.tabPageStartMode);
            this.flowLayoutPanelBottom.Controls.Add(this.btnCancel);
            this.flowLayoutPanelBottom.Controls.Add(this.btnOK);
            this.flowLayoutPanelBottom.Controls.Add(this.btnExport);
            this.flowLayoutPanelBottom.Controls.Add(this.btnImport);
            this.flowLayoutPanelBottom.Controls.Add(this.panelStay);
            // 
            // StepConfigSet
            // 
            this.ClientSize = new System.Drawing.Size(820, 560);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.flowLayoutPanelBottom);
            this.Name = "StepConfigSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "工步设置";
            this.Load += new System.EventHandler(this.StepConfigSet_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUnit;
        private System.Windows.Forms.Label lblUnitHead;
        private System.Windows.Forms.Label lblRadioHead;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.ComboBox comboBoxTime;
        private System.Windows.Forms.TextBox txtRadioTime;
        private System.Windows.Forms.Label lblStepTime;
        private System.Windows.Forms.ComboBox comboBoxStepTime;
        private System.Windows.Forms.Label lblVolt;
        private System.Windows.Forms.ComboBox comboBoxVolt;
        private System.Windows.Forms.TextBox txtRadioVolt;
        private System.Windows.Forms.Label lblCurr;
        private System.Windows.Forms.ComboBox comboBoxCurr;
        private System.Windows.Forms.TextBox txtRadioCurr;
        private System.Windows.Forms.Label lblCap;
        private System.Windows.Forms.ComboBox comboBoxCap;
        private System.Windows.Forms.TextBox txtRadioCap;
        private System.Windows.Forms.Label lblEng;
        private System.Windows.Forms.ComboBox comboBoxEng;
        private System.Windows.Forms.TextBox txtRadioEng;
        private System.Windows.Forms.Label lblPow;
        private System.Windows.Forms.ComboBox comboBoxPow;
        private System.Windows.Forms.TextBox txtRadioPow;
        private System.Windows.Forms.Label lblIR;
        private System.Windows.Forms.ComboBox comboBoxIR;
        private System.Windows.Forms.TextBox txtRadioIr;
        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.ComboBox comboBoxTemp;
        private System.Windows.Forms.TextBox txtRadioTemp;
        private System.Windows.Forms.Label lblWeight;
        private System.Windows.Forms.ComboBox comboBoxWeight;
        private System.Windows.Forms.TextBox txtRadioWeight;
        private System.Windows.Forms.Label lblF;
        private System.Windows.Forms.ComboBox comboBoxF;
        private System.Windows.Forms.TextBox txtRadioF;
        private System.Windows.Forms.Label lblPa;
        private System.Windows.Forms.ComboBox comboBoxPa;
        private System.Windows.Forms.TextBox txtRadioPa;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.ComboBox comboBoxLength;
        private System.Windows.Forms.TextBox txtRadioLength;
        private System.Windows.Forms.Label lblRangeVolt;
        private System.Windows.Forms.TextBox txtRangeVolt;
        private System.Windows.Forms.Label lblRangeCurr;
        private System.Windows.Forms.TextBox txtRangeCurr;
        private System.Windows.Forms.Label lblRangeAuxVolt;
        private System.Windows.Forms.TextBox txtRangeAuxVolt;
        private System.Windows.Forms.Label lblRangeAuxTemp;
        private System.Windows.Forms.TextBox txtRangeAuxTemp;
        private System.Windows.Forms.Label lblRange1;
        private System.Windows.Forms.TextBox txtRange1;
        private System.Windows.Forms.Label lblRange2;
        private System.Windows.Forms.TextBox txtRange2;
        private System.Windows.Forms.Label lblRange3;
        private System.Windows.Forms.TextBox txtRange3;
        private System.Windows.Forms.Label lblRange4;
        private System.Windows.Forms.TextBox txtRange4;
        private System.Windows.Forms.CheckBox cb9SDev;
        private System.Windows.Forms.TabPage tabPageUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShowName;
        private System.Windows.Forms.DataGridView dataGridViewStepColShow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHideName;
        private System.Windows.Forms.DataGridView dataGridViewStepColHide;
        private System.Windows.Forms.Button btnStepColUp;
        private System.Windows.Forms.Button btnStepColDown;
        private System.Windows.Forms.Button btnToRigth;
        private System.Windows.Forms.Button btnToRightAll;
        private System.Windows.Forms.Button btnToLeft;
        private System.Windows.Forms.Button btnToLeftAll;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepColBtn;
        private System.Windows.Forms.TabPage tabPageStepCol;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colStepTypeCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStepType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStepTypeCustom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStepBackColor;
        private System.Windows.Forms.DataGridView dataGridViewStepType;
        private System.Windows.Forms.TabPage tabPageStepType;
        private System.Windows.Forms.Label lblStepDefaultRecord;
        private System.Windows.Forms.TextBox txtStepDefaultRecord;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepDefaultRecord;
        private System.Windows.Forms.Label lblStepMinRecord;
        private System.Windows.Forms.TextBox txtStepMinRecord;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepMinRecord;
        private System.Windows.Forms.Label lblStepDefaultVoltH;
        private System.Windows.Forms.TextBox txtStepDefaultVoltH;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepDefaultVoltH;
        private System.Windows.Forms.Label lblStepDefaultVoltL;
        private System.Windows.Forms.TextBox txtStepDefaultVoltL;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepDefaultVoltL;
        private System.Windows.Forms.Label lblStepDefaultCurrH;
        private System.Windows.Forms.TextBox txtStepDefaultCurrH;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepDefaultCurrH;
        private System.Windows.Forms.Label lblStepDefaultCurrL;
        private System.Windows.Forms.TextBox txtStepDefaultCurrL;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepDefaultCurrL;
        private System.Windows.Forms.Label lblStepMinDuration;
        private System.Windows.Forms.TextBox txtStepMinDuration;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepMinDuration;
        private System.Windows.Forms.Label lblStepRangePercent;
        private System.Windows.Forms.TextBox txtStepRangePercent;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepRangePercent;
        private System.Windows.Forms.Label lblStepCurrAbsDefault;
        private System.Windows.Forms.TextBox txtStepCurrAbsDefault;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepCurrAbsDefault;
        private System.Windows.Forms.Label lblCanDbcCount;
        private System.Windows.Forms.TextBox txtCanDbcCount;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCanDbcCount;
        private System.Windows.Forms.Label lblRs485Count;
        private System.Windows.Forms.TextBox txtRs485Count;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRs485Count;
        private System.Windows.Forms.Label lblCCCVChgCutoff;
        private System.Windows.Forms.RadioButton checkBoxStepCCCVChgCutoffCurr;
        private System.Windows.Forms.RadioButton checkBoxStepCCCVChgNoCutoffCurr;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCCCVChgCutoff;
        private System.Windows.Forms.Label lblCCCVDCChgCutoff;
        private System.Windows.Forms.RadioButton checkBoxStepCCCVDCChgCutoffCurr;
        private System.Windows.Forms.RadioButton checkBoxStepCCCVDCChgNoCutoffCurr;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCCCVDCChgCutoff;
        private System.Windows.Forms.Label lblCVChgCutoff;
        private System.Windows.Forms.RadioButton checkBoxStepCVChgCutoffCurr;
        private System.Windows.Forms.RadioButton checkBoxStepCVChgNoCutoffCurr;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCVChgCutoff;
        private System.Windows.Forms.Label lblCVDChgCutoff;
        private System.Windows.Forms.RadioButton checkBoxStepCVDChgCutoffCurr;
        private System.Windows.Forms.RadioButton checkBoxStepCVDChgNoCutoffCurr;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCVDChgCutoff;
        private System.Windows.Forms.Label lblPCCCVChgCutoff;
        private System.Windows.Forms.RadioButton checkBoxStepPCCCVChgCutoffCurr;
        private System.Windows.Forms.RadioButton checkBoxStepPCCCVChgNoCutoffCurr;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPCCCVChgCutoff;
        private System.Windows.Forms.Label lblRecordRangeLimit;
        private System.Windows.Forms.RadioButton checkBoxStepRecordRangeLimitNoTip;
        private System.Windows.Forms.RadioButton checkBoxStepRecordRangeLimitTip;
        private System.Windows.Forms.RadioButton checkBoxStepRecordRangeLimitForbit;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRecordRangeLimit;
        private System.Windows.Forms.Label lblRangeLimit;
        private System.Windows.Forms.RadioButton checkBoxStepRangeLimitNoTip;
        private System.Windows.Forms.RadioButton checkBoxStepRangeLimitTip;
        private System.Windows.Forms.RadioButton checkBoxStepRangeLimitForbit;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRangeLimit;
        private System.Windows.Forms.Label lblCCToCV;
        private System.Windows.Forms.RadioButton checkBoxStepCCToCVYes;
        private System.Windows.Forms.RadioButton checkBoxStepCCToCVNo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCCToCV;
        private System.Windows.Forms.Label lblCCToCVCurr;
        private System.Windows.Forms.RadioButton checkBoxStepCCToCVCurrYes;
        private System.Windows.Forms.RadioButton checkBoxStepCCToCVCurrNo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCCToCVCurr;
        private System.Windows.Forms.Label lblDCToDV;
        private System.Windows.Forms.RadioButton checkBoxStepDCToDVYes;
        private System.Windows.Forms.RadioButton checkBoxStepDCToDVNo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDCToDV;
        private System.Windows.Forms.Label lblDCToDVCurr;
        private System.Windows.Forms.RadioButton checkBoxStepDCToDVCurrYes;
        private System.Windows.Forms.RadioButton checkBoxStepDCToDVCurrNo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDCToDVCurr;
        private System.Windows.Forms.Label lblCutofflimit;
        private System.Windows.Forms.RadioButton checkcutofflimit;
        private System.Windows.Forms.RadioButton checkBoxcutofflimitNO;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCutofflimit;
        private System.Windows.Forms.Label lblNominalCap;
        private System.Windows.Forms.RadioButton checkBoxNominalSpecificCap;
        private System.Windows.Forms.RadioButton checkBoxNominalCap;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelNominalCap;
        private System.Windows.Forms.CheckBox checkBoxStepLoadAtlPrtInSingleStep;
        private System.Windows.Forms.CheckBox checkBoxStepHideCtrlStepID;
        private System.Windows.Forms.CheckBox checkBoxCheckWhenSave;
        private System.Windows.Forms.CheckBox checkBoxAllowEidtXwDbc;
        private System.Windows.Forms.Label lblStepPTN;
        private System.Windows.Forms.TextBox txtStepPTN;
        private System.Windows.Forms.Button btnStepPTN;
        private System.Windows.Forms.CheckBox checkBoxStepPTN;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepPTN;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStepCheck;
        private System.Windows.Forms.TabPage tabPageStepCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStepMustSetValueType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colStepMustSetCheckSingle;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colStepMustStepCheckGloble;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colStepMustSetTipOnly;
        private System.Windows.Forms.DataGridView dataGridViewMustSet;
        private System.Windows.Forms.CheckBox checkBoxStepMustSetCreator;
        private System.Windows.Forms.CheckBox checkBoxStepMustSetSn;
        private System.Windows.Forms.CheckBox checkBoxStepMustSetRemark;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMustSet;
        private System.Windows.Forms.TabPage tabPageMustSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colHide;
        private System.Windows.Forms.DataGridView dataGridViewTabHide;
        private System.Windows.Forms.TabPage tabPageHide;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStartMode;
        private System.Windows.Forms.TabPage tabPageStartMode;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Panel panelStay;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelBottom;
    }
}
