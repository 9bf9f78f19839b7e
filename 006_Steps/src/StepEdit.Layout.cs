/*
 * Creates the form's controls, suspends container layouts while setting their properties and event
 * handlers, then continues the same setup through five further initialization parts.
 */
using Common;
using CommonCtrl;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using System.Drawing.Imaging;

namespace Steps
{
    public partial class StepEdit : FormEx, IStepDownloadStepGuidFile, ISubStep
    {
        #region 控件初始化
        /// <summary>
        /// Container layouts are suspended before any child is configured, so these property
        /// changes do not set off repeated relayouts.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepEdit));
            this.btnSelChl = new CommonCtrl.ButtonEx();
            this.btnStart = new CommonCtrl.ButtonEx();
            this.panelBody = new System.Windows.Forms.Panel();
            this.stepListPanelNormal = new Steps.StepListPanel();
            this.barLeftDockSite = new DevComponents.DotNetBar.DockSite();
            this.barLeft = new DevComponents.DotNetBar.Bar();
            this.panelDockContainerStepManager = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelStepManager = new System.Windows.Forms.Panel();
            this.dataGridViewStep = new CommonCtrl.DataGridViewNF();
            this.colStep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripStepManager = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemDeleteStep = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemModifyStepName = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemOpenDir = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemCopyStep = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemPaseStep = new System.Windows.Forms.ToolStripMenuItem();
            this.lblStepList = new System.Windows.Forms.Label();
            this.btnStepFolderDelete = new DevComponents.DotNetBar.ButtonX();
            this.btnStepFolderAdd = new DevComponents.DotNetBar.ButtonX();
            this.btnStepSelectRoot = new DevComponents.DotNetBar.ButtonX();
            this.btnStepFolderSet = new DevComponents.DotNetBar.ButtonX();
            this.comboBaoxStepFolder = new System.Windows.Forms.ComboBox();
            this.txtStepRoot = new System.Windows.Forms.TextBox();
            this.panelDockContainerBarcodeManager = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelBarcodeManager = new System.Windows.Forms.Panel();
            this.txtAppleName = new System.Windows.Forms.TextBox();
            this.lblAppleName = new System.Windows.Forms.Label();
            this.dataGridViewBarcode = new CommonCtrl.DataGridViewNF();
            this.colBarcodeCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colBarcodeChl = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colBarcode = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colBdmsBarcode = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colRemark = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.contextMenuStripBarocde = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDisplayAllChl = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemImport = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuScanAutoBarcode = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemBarcodeCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemBarcodePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemBarcodeDel = new System.Windows.Forms.ToolStripMenuItem();
            this.panelDockContainerBackup = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelDockContainerDBC = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelDBC = new System.Windows.Forms.Panel();
            this.splitContainerDbc = new System.Windows.Forms.SplitContainer();
            this.panelListDbc = new System.Windows.Forms.Panel();
            this.dataGridViewListDbc = new CommonCtrl.DataGridViewNF();
            this.colDbcType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInterfaceId = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListDbcFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripDelete = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewCurDbc = new CommonCtrl.DataGridViewNF();
            this.colMsgName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSigName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSigComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurDbcFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDBCdetails = new System.Windows.Forms.Button();
            this.panelDockContainerSMBUS = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelSMBUS = new System.Windows.Forms.Panel();
            this.txtFileNameSMBUS = new System.Windows.Forms.TextBox();
            this.labFileNameSMBUS = new System.Windows.Forms.Label();
            this.btnEditSMBUS = new System.Windows.Forms.Button();
            this.txtDirSMBUS = new System.Windows.Forms.TextBox();
            this.labDirSMBUS = new System.Windows.Forms.Label();
            this.dataGridViewSMBUS = new CommonCtrl.DataGridViewNF();
            this.colChipName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRegisterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRegisterAdrress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBitComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSmbusFill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelDockContainerAdapter = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelAdapter = new System.Windows.Forms.Panel();
            this.btnDeleteAdapterConf = new System.Windows.Forms.Button();
            this.btnImportAdapterConf = new System.Windows.Forms.Button();
            this.splitContainerAdapter = new System.Windows.Forms.SplitContainer();
            this.lblRead = new System.Windows.Forms.Label();
            this.dataGridViewAdapterRead = new CommonCtrl.DataGridViewNF();
            this.colAdapterReadIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdapterReadPlc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdapterReadLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdapterReadName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblWrite = new System.Windows.Forms.Label();
            this.dataGridViewAdapterWrite = new CommonCtrl.DataGridViewNF();
            this.colAdapterWriteIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdapterWritePlc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdapterWriteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dockContainerItemStepManager = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItemBarcodeManager = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItemBackup = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItemDBC = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItemSMBUS = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItemAdapter = new DevComponents.DotNetBar.DockContainerItem();
            this.barTopDockSite = new DevComponents.DotNetBar.DockSite();
            this.barBottomDockSite = new DevComponents.DotNetBar.DockSite();
            this.barRightDockSite = new DevComponents.DotNetBar.DockSite();
            this.barRight = new DevComponents.DotNetBar.Bar();
            this.panelDockContainerMain = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelMain = new System.Windows.Forms.Panel();
            this.lblDelayTimeType = new System.Windows.Forms.Label();
            this.lblPrtMainCapHType = new System.Windows.Forms.Label();
            this.lblPrtMainCurrHType = new System.Windows.Forms.Label();
            this.lblPrtMainCurrLType = new System.Windows.Forms.Label();
            this.lblPrtMainType = new System.Windows.Forms.Label();
            this.lblPrtMainVoltHType = new System.Windows.Forms.Label();
            this.lblPrtMainVoltLType = new System.Windows.Forms.Label();
            this.lblRecordMainVoltType = new System.Windows.Forms.Label();
            this.lblRecordMainTimeType = new System.Windows.Forms.Label();
            this.lblRecordMainCurrType = new System.Windows.Forms.Label();
            this.lblRecordMainType = new System.Windows.Forms.Label();
            this.lblDelayTime = new System.Windows.Forms.Label();
            this.txtDelayTime = new CommonCtrl.LimitTextBox();
            this.lblPrtMainCapH = new System.Windows.Forms.Label();
            this.txtPrtMainCapH = new CommonCtrl.LimitTextBox();
            this.lblPrtMainCurrH = new System.Windows.Forms.Label();
            this.txtPrtMainCurrL = new CommonCtrl.LimitTextBox();
            this.txtPrtMainCurrH = new CommonCtrl.LimitTextBox();
            this.lblPrtMainCurrL = new System.Windows.Forms.Label();
            this.txtPrtMainVoltH = new CommonCtrl.LimitTextBox();
            this.lblPrtMainVoltH = new System.Windows.Forms.Label();
            this.txtPrtMainVoltL = new CommonCtrl.LimitTextBox();
            this.lblPrtMainVoltL = new System.Windows.Forms.Label();
            this.lblRecordMainCurr = new System.Windows.Forms.Label();
            this.lblRecordMainVolt = new System.Windows.Forms.Label();
            this.lblRecordMainTime = new System.Windows.Forms.Label();
            this.txtRecordMainCurr = new CommonCtrl.LimitTextBox();
            this.txtRecordMainVolt = new CommonCtrl.LimitTextBox();
            this.txtRecordMainTime = new CommonCtrl.LimitTextBox();
            this.panelDockContainerAux = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelAux = new System.Windows.Forms.Panel();
            this.lblPrtAuxDiffVoltType = new System.Windows.Forms.Label();
            this.lblPrtAuxTempHType = new System.Windows.Forms.Label();
            this.lblPrtAuxTempLType = new System.Windows.Forms.Label();
            this.lblRecordAuxType = new System.Windows.Forms.Label();
            this.lblRecordAuxVoltType = new System.Windows.Forms.Label();
            this.lblRecordAuxTimeType = new System.Windows.Forms.Label();
            this.lblPrtAuxVoltHType = new System.Windows.Forms.Label();
            this.lblPrtAuxVoltLType = new System.Windows.Forms.Label();
            this.lblPrtAuxDiffVolt = new System.Windows.Forms.Label();
            this.lblPrtAuxType = new System.Windows.Forms.Label();
            this.txtPrtAuxDiffVolt = new CommonCtrl.LimitTextBox();
            this.lblRecordAuxTempType = new System.Windows.Forms.Label();
            this.lblPrtAuxTempH = new System.Windows.Forms.Label();
            this.txtPrtAuxTempH = new CommonCtrl.LimitTextBox();
            this.lblPrtAuxTempL = new System.Windows.Forms.Label();
            this.txtPrtAuxTempL = new CommonCtrl.LimitTextBox();
            this.txtPrtAuxVoltL = new CommonCtrl.LimitTextBox();
            this.lblPrtAuxVoltL = new System.Windows.Forms.Label();
            this.txtPrtAuxVoltH = new CommonCtrl.LimitTextBox();
            this.lblPrtAuxVoltH = new System.Windows.Forms.Label();
            this.lblRecordAuxTemp = new System.Windows.Forms.Label();
            this.lblRecordAuxVolt = new System.Windows.Forms.Label();
            this.lblRecordAuxTime = new System.Windows.Forms.Label();
            this.txtRecordAuxTemp = new CommonCtrl.LimitTextBox();
            this.txtRecordAuxVolt = new CommonCtrl.LimitTextBox();
            this.txtRecordAuxTime = new CommonCtrl.LimitTextBox();
            this.panelDockContainerAux2 = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelAux2 = new System.Windows.Forms.Panel();
            this.lblValidChlCount = new System.Windows.Forms.Label();
            this.txtValidAuxCount = new CommonCtrl.LimitTextBox();
            this.lblCycleIRDiffCurrUnit = new System.Windows.Forms.Label();
            this.label1lblCycleIRDiffCurr = new System.Windows.Forms.Label();
            this.txtCycleIRDiffCurr = new CommonCtrl.LimitTextBox();
            this.lblTempBoxDtdt = new System.Windows.Forms.Label();
            this.lblTempBoxDTime = new System.Windows.Forms.Label();
            this.lblTempBoxDTemp = new System.Windows.Forms.Label();
            this.lblTempBoxDTempUnit = new System.Windows.Forms.Label();
            this.txtTempBoxDTemp = new CommonCtrl.LimitTextBox();
            this.txtTempBoxDTime = new CommonCtrl.LimitTextBox();
            this.lblTempBoxDTimeUnit = new System.Windows.Forms.Label();
            this.lblCycleIRDiffVolt = new System.Windows.Forms.Label();
            this.lblCycleIRDiffVoltUnit = new System.Windows.Forms.Label();
            this.txtCycleIRMainAuxDiffVolt = new CommonCtrl.LimitTextBox();
            this.lblCycleIRDiffVoltAux = new System.Windows.Forms.Label();
            this.lblCycleIRValue = new System.Windows.Forms.Label();
            this.lblCycleIRDiffVoltAuxUnit = new System.Windows.Forms.Label();
            this.txtCycleIRDiffVoltAux = new CommonCtrl.LimitTextBox();
            this.lblCycleIRUnit = new System.Windows.Forms.Label();
            this.txtCycleIRValue = new CommonCtrl.LimitTextBox();
            this.lblCycleIR = new System.Windows.Forms.Label();
            this.lblTempContinueH = new System.Windows.Forms.Label();
            this.lblTempContinueL = new System.Windows.Forms.Label();
            this.lblTempContinueUnitH = new System.Windows.Forms.Label();
            this.txtTempContinueH = new CommonCtrl.LimitTextBox();
            this.lblTempContinueUnitL = new System.Windows.Forms.Label();
            this.txtTempContinueL = new CommonCtrl.LimitTextBox();
            this.lblTempContinue = new System.Windows.Forms.Label();
            this.panelDockContainer1 = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelPreset = new System.Windows.Forms.Panel();
            this.labelTempTolerance = new System.Windows.Forms.Label();
            this.txtTempTolerance = new CommonCtrl.LimitTextBox();
            this.labelTempToleranceUnit = new System.Windows.Forms.Label();
            this.labelPressTolerance = new System.Windows.Forms.Label();
            this.txtPressTolerance = new CommonCtrl.LimitTextBox();
            this.labelPressToleranceUnit = new System.Windows.Forms.Label();
            this.labelPreTemperature = new System.Windows.Forms.Label();
            this.txtPreTemperature = new CommonCtrl.LimitTextBox();
            this.labelPreTemperatureUnit = new System.Windows.Forms.Label();
            this.labelPrePressure = new System.Windows.Forms.Label();
            this.txtPrePressure = new CommonCtrl.LimitTextBox();
            this.labelPrePressureUnit = new System.Windows.Forms.Label();
            this.panelDockContainerTempBox = new DevComponents.DotNetBar.PanelDockContainer();
            this.panelTempBox = new System.Windows.Forms.Panel();
            this.lblTempBoxPressL = new System.Windows.Forms.Label();
            this.lblTempBoxPressLUnit = new System.Windows.Forms.Label();
            this.txtTempBoxPressL = new CommonCtrl.LimitTextBox();
            this.lblTempBoxTempL = new System.Windows.Forms.Label();
            this.lblTempBoxTempH = new System.Windows.Forms.Label();
            this.lblTempBoxPressH = new System.Windows.Forms.Label();
            this.lblTempBoxPrt = new System.Windows.Forms.Label();
            this.lblTempBoxTempHUnit = new System.Windows.Forms.Label();
            this.txtTempBoxTempH = new CommonCtrl.LimitTextBox();
            this.txtTempBoxTempL = new CommonCtrl.LimitTextBox();
            this.lblTempBoxPressHUnit = new System.Windows.Forms.Label();
            this.lblTempBoxTempLUnit = new System.Windows.Forms.Label();
            this.txtTempBoxPressH = new CommonCtrl.LimitTextBox();
            this.panelDockContainerOther = new DevComponents.DotNetBar.PanelDockContainer();
            this.PanelOther = new System.Windows.Forms.Panel();
            this.lblPlatVolt = new System.Windows.Forms.Label();
            this.lblPlatType2 = new System.Windows.Forms.Label();
            this.lblPlatType1 = new System.Windows.Forms.Label();
            this.lblPlatType3 = new System.Windows.Forms.Label();
            this.lblBfgs = new System.Windows.Forms.Label();
            this.lblDelayContinueType = new System.Windows.Forms.Label();
            this.lblDelayStepType = new System.Windows.Forms.Label();
            this.lblDelayMainAuxType = new System.Windows.Forms.Label();
            this.lblDelayType = new System.Windows.Forms.Label();
            this.lblPlat1 = new System.Windows.Forms.Label();
            this.txtPlat1 = new CommonCtrl.LimitTextBox();
            this.txtPlat2 = new CommonCtrl.LimitTextBox();
            this.lblPlat3 = new System.Windows.Forms.Label();
            this.lblPlat2 = new System.Windows.Forms.Label();
            this.txtPlat3 = new CommonCtrl.LimitTextBox();
            this.lblBfgsVoltUnit = new System.Windows.Forms.Label();
            this.txtBfgsVolt = new CommonCtrl.LimitTextBox();
            this.lblBfgsTime = new System.Windows.Forms.Label();
            this.lblBfgsTimeUnit = new System.Windows.Forms.Label();
            this.lblBfgsVolt = new System.Windows.Forms.Label();
            this.txtBfgsTime = new CommonCtrl.LimitTextBox();
            this.lblDelayStep = new System.Windows.Forms.Label();
            this.txtDelayStep = new CommonCtrl.LimitTextBox();
            this.txtDelayContinue = new CommonCtrl.LimitTextBox();
            this.lblDelayMainAux = new System.Windows.Forms.Label();
            this.lblDelayContinue = new System.Windows.Forms.Label();
            this.txtDelayMainAux = new CommonCtrl.LimitTextBox();
            this.dockContainerItemMain = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItemAux = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItemAux2 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerPreset = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItemTempBox = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItemOther = new DevComponents.DotNetBar.DockContainerItem();
            this.dockSiteRigth = new DevComponents.DotNetBar.DockSite();
            this.dockSiteLeft = new DevComponents.DotNetBar.DockSite();
            this.dockSiteTop = new DevComponents.DotNetBar.DockSite();
            this.dockSiteBottom = new DevComponents.DotNetBar.DockSite();
            this.dockContainerItem2 = new DevComponents.DotNetBar.DockContainerItem();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.numericUpDownStartStepID = new System.Windows.Forms.NumericUpDown();
            this.lblStartStepID = new System.Windows.Forms.Label();
            this.txtCreator = new CommonCtrl.LimitTextBox();
            this.txtSN = new CommonCtrl.LimitTextBox();
            this.txtBatteryMass = new CommonCtrl.LimitTextBox();
            this.lblRemark = new System.Windows.Forms.Label();
            this.txtRemark = new CommonCtrl.LimitTextBox();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.contextMenuStripToolBar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemToolbarCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNew = new DevComponents.DotNetBar.ButtonItem();
            this.btnOpenStep = new DevComponents.DotNetBar.ButtonItem();
            this.btnSaveStep = new DevComponents.DotNetBar.ButtonItem();
            this.btnSaveAs = new DevComponents.DotNetBar.ButtonItem();
            this.btnSet = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.contextMenuStripSet = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemChineseSimplified = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemChineseTraditional = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemKorean = new System.Windows.Forms.ToolStripMenuItem();
            this.btnJapanese = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSet = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemViewHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.line1 = new DevComponents.DotNetBar.Controls.Line();
            this.btnTestName = new CommonCtrl.ButtonEx();
            this.checkBoxUpload = new System.Windows.Forms.CheckBox();
            this.txtMultCap = new CommonCtrl.LimitTextBox();
            this.checkBoxBackup = new System.Windows.Forms.CheckBox();
            this.checkBoxRateMode = new System.Windows.Forms.CheckBox();
            this.lblSN = new DevComponents.DotNetBar.LabelX();
            this.lblBatteryMass = new DevComponents.DotNetBar.LabelX();
            this.lblCapMult = new DevComponents.DotNetBar.LabelX();
            this.lblCreator = new DevComponents.DotNetBar.LabelX();
            this.lblMultCapUnit = new DevComponents.DotNetBar.LabelX();
            this.btnPrtSet = new CommonCtrl.ButtonEx();
            this.cbBatteryMassUnit = new System.Windows.Forms.ComboBox();
            this.panelStartInfo = new System.Windows.Forms.Panel();
            this.panelStepInfo = new System.Windows.Forms.Panel();
            this.linkUrl = new System.Windows.Forms.LinkLabel();
            this.lblLink = new System.Windows.Forms.Label();
            this.panelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitle)).BeginInit();
            this.panelBody.SuspendLayout();
            this.barLeftDockSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barLeft)).BeginInit();
            this.barLeft.SuspendLayout();
            this.panelDockContainerStepManager.SuspendLayout();
            this.panelStepManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStep)).BeginInit();
            this.contextMenuStripStepManager.SuspendLayout();
            this.panelDockContainerBarcodeManager.SuspendLayout();
            this.panelBarcodeManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBarcode)).BeginInit();
            this.contextMenuStripBarocde.SuspendLayout();
            this.panelDockContainerDBC.SuspendLayout();
            this.panelDBC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDbc)).BeginInit();
            this.splitContainerDbc.Panel1.SuspendLayout();
            this.splitContainerDbc.Panel2.SuspendLayout();
            this.splitContainerDbc.SuspendLayout();
            this.panelListDbc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewListDbc)).BeginInit();
            this.contextMenuStripDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCurDbc)).BeginInit();
            this.panelDockContainerSMBUS.SuspendLayout();
            this.panelSMBUS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSMBUS)).BeginInit();
            this.panelDockContainerAdapter.SuspendLayout();
            this.panelAdapter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdapter)).BeginInit();
            this.splitContainerAdapter.Panel1.SuspendLayout();
            this.splitContainerAdapter.Panel2.SuspendLayout();
            this.splitContainerAdapter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAdapterRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAdapterWrite)).BeginInit();
            this.barRightDockSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barRight)).BeginInit();
            this.barRight.SuspendLayout();
            this.panelDockContainerMain.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelDockContainerAux.SuspendLayout();
            this.panelAux.SuspendLayout();
            this.panelDockContainerAux2.SuspendLayout();
            this.panelAux2.SuspendLayout();
            this.panelDockContainer1.SuspendLayout();
            this.panelPreset.SuspendLayout();
            this.panelDockContainerTempBox.SuspendLayout();
            this.panelTempBox.SuspendLayout();
            this.panelDockContainerOther.SuspendLayout();
            this.PanelOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartStepID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.contextMenuStripToolBar.SuspendLayout();
            this.contextMenuStripSet.SuspendLayout();
            this.panelStartInfo.SuspendLayout();
            this.panelStepInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.linkUrl);
            this.panelTitle.Controls.Add(this.lblLink);
            this.panelTitle.Controls.Add(this.bar1);
            this.panelTitle.Size = new System.Drawing.Size(1091, 43);
            this.panelTitle.Controls.SetChildIndex(this.bar1, 0);
            this.panelTitle.Controls.SetChildIndex(this.lblLink, 0);
            this.panelTitle.Controls.SetChildIndex(this.linkUrl, 0);
            this.panelTitle.Controls.SetChildIndex(this.pictureBoxTitle, 0);
            this.panelTitle.Controls.SetChildIndex(this.lblTitle, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(53, 12);
            this.lblTitle.Text = "启动测试";
            // 
            // btnSelChl
            // 
            this.btnSelChl.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSelChl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelChl.Location = new System.Drawing.Point(916, 33);
            this.btnSelChl.Name = "btnSelChl";
            this.btnSelChl.Size = new System.Drawing.Size(80, 23);
            this.btnSelChl.TabIndex = 10;
            this.btnSelChl.Text = "选择通道";
            this.btnSelChl.UseVisualStyleBackColor = true;
            this.btnSelChl.Visible = false;
            this.btnSelChl.Click += new System.EventHandler(this.btnSelChl_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStart.Location = new System.Drawing.Point(1009, 33);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(80, 23);
            this.btnStart.TabIndex = 11;
            this.btnStart.Text = "启动";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // panelBody
            // 
            this.panelBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBody.Controls.Add(this.stepListPanelNormal);
            this.panelBody.Controls.Add(this.barLeftDockSite);
            this.panelBody.Controls.Add(this.barTopDockSite);
            this.panelBody.Controls.Add(this.barBottomDockSite);
            this.panelBody.Controls.Add(this.barRightDockSite);
            this.panelBody.Controls.Add(this.dockSiteRigth);
            this.panelBody.Controls.Add(this.dockSiteLeft);
            this.panelBody.Controls.Add(this.dockSiteTop);
            this.panelBody.Controls.Add(this.dockSiteBottom);
            this.panelBody.Location = new System.Drawing.Point(0, 0);
            this.panelBody.Name = "panelBody";
            this.panelBody.Size = new System.Drawing.Size(1094, 529);
            this.panelBody.TabIndex = 13;
            // 
            // stepListPanelNormal
            // 
            this.stepListPanelNormal.AuxTempRange = 0;
            this.stepListPanelNormal.AuxVoltRange = 0;
            this.stepListPanelNormal.BackColor = System.Drawing.Color.White;
            this.stepListPanelNormal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.stepListPanelNormal.BatteryMass = "";
            this.stepListPanelNormal.CurrChl = null;
            this.stepListPanelNormal.CurrRange = 1000F;
            this.stepListPanelNormal.CurrStepID = 0;
            this.stepListPanelNormal.DeviceType = Common.DevType.type.Unknown;
            this.stepListPanelNormal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepListPanelNormal.EnableEdit = true;
            this.stepListPanelNormal.HaveAux = true;
            this.stepListPanelNormal.IsBuildTest = false;
            this.stepListPanelNormal.IsJumpWnd = false;
            this.stepListPanelNormal.IsStepChanged = false;
            this.stepListPanelNormal.IsSubStepWnd = false;
            this.stepListPanelNormal.Location = new System.Drawing.Point(242, 0);
            this.stepListPanelNormal.MultCap = "";
            this.stepListPanelNormal.Name = "stepListPanelNormal";
            this.stepListPanelNormal.RateType = Common.Step.RateType.C;
            this.stepListPanelNormal.Size = new System.Drawing.Size(589, 529);
            this.stepListPanelNormal.SpecificCap = "";
            this.stepListPanelNormal.StartDev = null;
            this.stepListPanelNormal.SubStepLevel = 0;
            this.stepListPanelNormal.TabIndex = 0;
            this.stepListPanelNormal.VoltRange = 1000;
            // 
            // barLeftDockSite
            // 
            this.barLeftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barLeftDockSite.BackColor = System.Drawing.Color.White;
            this.barLeftDockSite.Controls.Add(this.barLeft);
            this.barLeftDockSite.Dock = System.Windows.Forms.DockStyle.Left;
            this.barLeftDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.barLeft, 239, 529)}, DevComponents.DotNetBar.eOrientation.Horizontal);
            this.barLeftDockSite.Location = new System.Drawing.Point(0, 0);
            this.barLeftDockSite.Name = "barLeftDockSite";
            this.barLeftDockSite.Size = new System.Drawing.Size(242, 529);
            this.barLeftDockSite.TabIndex = 14;
            this.barLeftDockSite.TabStop = false;
            // 
            // barLeft
            // 
            this.barLeft.AccessibleDescription = "DotNetBar Bar (barLeft)";
            this.barLeft.AccessibleName = "DotNetBar Bar";
            this.barLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barLeft.AutoSyncBarCaption = true;
            this.barLeft.BackColor = System.Drawing.SystemColors.Control;
            this.barLeft.CanCustomize = false;
            this.barLeft.CanDockBottom = false;
            this.barLeft.CanDockTop = false;
            this.barLeft.CanMove = false;
            this.barLeft.CanUndock = false;
            this.barLeft.ColorScheme.BarBackground = System.Drawing.SystemColors.Control;
            this.barLeft.ColorScheme.BarCaptionBackground = System.Drawing.SystemColors.Control;
            this.barLeft.Controls.Add(this.panelDockContainerStepManager);
            this.barLeft.Controls.Add(this.panelDockContainerBarcodeManager);
            this.barLeft.Controls.Add(this.panelDockContainerBackup);
            this.barLeft.Controls.Add(this.panelDockContainerDBC);
            this.barLeft.Controls.Add(this.panelDockContainerSMBUS);
            this.barLeft.Controls.Add(this.panelDockContainerAdapter);
            this.barLeft.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.barLeft.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.barLeft.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockContainerItemStepManager,
            this.dockContainerItemBarcodeManager,
            this.dockContainerItemBackup,
            this.dockContainerItemDBC,
            this.dockContainerItemSMBUS,
            this.dockContainerItemAdapter});
            this.barLeft.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.barLeft.Location = new System.Drawing.Point(0, 0);
            this.barLeft.Name = "barLeft";
            this.barLeft.SelectedDockTab = 0;
            this.barLeft.SingleLineColor = System.Drawing.SystemColors.Control;
            this.barLeft.Size = new System.Drawing.Size(239, 529);
            this.barLeft.Stretch = true;
            this.barLeft.TabIndex = 1;
            this.barLeft.TabStop = false;
            this.barLeft.Text = "工步管理";
            this.barLeft.TabIndexChanged += new System.EventHandler(this.barLeft_TabIndexChanged);
            // 
            // panelDockContainerStepManager
            // 
            this.panelDockContainerStepManager.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelDockContainerStepManager.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.panelDockContainerStepManager.Controls.Add(this.panelStepManager);
            this.panelDockContainerStepManager.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainerStepManager.Location = new System.Drawing.Point(3, 26);
            this.panelDockContainerStepManager.Name = "panelDockContainerStepManager";
            this.panelDockContainerStepManager.Size = new System.Drawing.Size(233, 475);
            this.panelDockContainerStepManager.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainerStepManager.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainerStepManager.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainerStepManager.Style.GradientAngle = 90;
            this.panelDockContainerStepManager.TabIndex = 2;
            // 
            // panelStepManager
            // 
            this.panelStepManager.BackColor = System.Drawing.SystemColors.Control;
            this.panelStepManager.Controls.Add(this.dataGridViewStep);
            this.panelStepManager.Controls.Add(this.lblStepList);
            this.panelStepManager.Controls.Add(this.btnStepFolderDelete);
            this.panelStepManager.Controls.Add(this.btnStepFolderAdd);
            this.panelStepManager.Controls.Add(this.btnStepSelectRoot);
            this.panelStepManager.Controls.Add(this.btnStepFolderSet);
            this.panelStepManager.Controls.Add(this.comboBaoxStepFolder);
            this.panelStepManager.Controls.Add(this.txtStepRoot);
            this.panelStepManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStepManager.Location = new System.Drawing.Point(0, 0);
            this.panelStepManager.Name = "panelStepManager";
            this.panelStepManager.Size = new System.Drawing.Size(233, 475);
            this.panelStepManager.TabIndex = 1;
            this.panelStepManager.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StepEdit_MouseClick);
            // 
            // dataGridViewStep
            // 
            this.dataGridViewStep.AllowUserToAddRows = false;
            this.dataGridViewStep.AllowUserToDeleteRows = false;
            this.dataGridViewStep.AllowUserToResizeColumns = false;
            this.dataGridViewStep.AllowUserToResizeRows = false;
            this.dataGridViewStep.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewStep.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewStep.bIntervalColor = false;
            this.dataGridViewStep.bNeedDisableGray = false;
            this.dataGridViewStep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewStep.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewStep.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle26.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            dataGridViewCellStyle26.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle26.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewStep.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle26;
            this.dataGridViewStep.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStep.ColumnHeadersVisible = false;
            this.dataGridViewStep.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStep});
            this.dataGridViewStep.ContextMenuStrip = this.contextMenuStripStepManager;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle27.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewStep.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewStep.EnableCellValueChanged = true;
            this.dataGridViewStep.EnableHeadersVisualStyles = false;
            this.dataGridViewStep.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewStep.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewStep.Location = new System.Drawing.Point(1, 93);
            this.dataGridViewStep.MultiSelect = false;
            this.dataGridViewStep.Name = "dataGridViewStep";
            this.dataGridViewStep.ReDrawHead = false;
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle36.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle36.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle36.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle36.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle36.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle36.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewStep.RowHeadersDefaultCellStyle = dataGridViewCellStyle36;
            this.dataGridViewStep.RowHeadersVisible = false;
            this.dataGridViewStep.RowTemplate.Height = 23;
            this.dataGridViewStep.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewStep.Size = new System.Drawing.Size(230, 379);
            this.dataGridViewStep.TabIndex = 69;
            this.dataGridViewStep.SelectionChanged += new System.EventHandler(this.dataGridViewStep_SelectionChanged);
            this.dataGridViewStep.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewStep_KeyDown);
            this.dataGridViewStep.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewStep_MouseClick);
            // 
            // colStep
            // 
            this.colStep.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colStep.HeaderText = "工步名称";
            this.colStep.Name = "colStep";
            this.colStep.ReadOnly = true;
            this.colStep.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuStripStepManager
            // 
            this.contextMenuStripStepManager.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStripStepManager.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemDeleteStep,
            this.MenuItemModifyStepName,
            this.MenuItemOpenDir,
            this.MenuItemCopyStep,
            this.MenuItemPaseStep});
            this.contextMenuStripStepManager.Name = "contextMenuStripStepManager";
            this.contextMenuStripStepManager.Size = new System.Drawing.Size(173, 114);
            this.contextMenuStripStepManager.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripStepManager_Opening);
            // 
            // MenuItemDeleteStep
            // 
            this.MenuItemDeleteStep.Name = "MenuItemDeleteStep";
            this.MenuItemDeleteStep.Size = new System.Drawing.Size(172, 22);
            this.MenuItemDeleteStep.Text = "删除";
            this.MenuItemDeleteStep.Click += new System.EventHandler(this.MenuItemDeleteStep_Click);
            // 
            // MenuItemModifyStepName
            // 
            this.MenuItemModifyStepName.Name = "MenuItemModifyStepName";
            this.MenuItemModifyStepName.Size = new System.Drawing.Size(172, 22);
            this.MenuItemModifyStepName.Text = "修改文件名";
            this.MenuItemModifyStepName.Click += new System.EventHandler(this.MenuItemModifyStepName_Click);
            // 
            // MenuItemOpenDir
            // 
            this.MenuItemOpenDir.Name = "MenuItemOpenDir";
            this.MenuItemOpenDir.Size = new System.Drawing.Size(172, 22);
            this.MenuItemOpenDir.Text = "打开文件所在位置";
            this.MenuItemOpenDir.Click += new System.EventHandler(this.MenuItemOpenDir_Click);
            // 
            // MenuItemCopyStep
            // 
            this.MenuItemCopyStep.Name = "MenuItemCopyStep";
            this.MenuItemCopyStep.Size = new System.Drawing.Size(172, 22);
            this.MenuItemCopyStep.Text = "复制";
            this.MenuItemCopyStep.Click += new System.EventHandler(this.MenuItemCopyStep_Click);
            // 
            // MenuItemPaseStep
            // 
            this.MenuItemPaseStep.Name = "MenuItemPaseStep";
            this.MenuItemPaseStep.Size = new System.Drawing.Size(172, 22);
            this.MenuItemPaseStep.Text = "粘贴";
            this.MenuItemPaseStep.Click += new System.EventHandler(this.MenuItemPaseStep_Click);
            // 
            // lblStepList
            // 
            this.lblStepList.AutoSize = true;
            this.lblStepList.Location = new System.Drawing.Point(10, 75);
            this.lblStepList.Name = "lblStepList";
            this.lblStepList.Size = new System.Drawing.Size(77, 12);
            this.lblStepList.TabIndex = 68;
            this.lblStepList.Text = "工步文件列表";
            // 
            // btnStepFolderDelete
            // 
            this.btnStepFolderDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStepFolderDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStepFolderDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnStepFolderDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStepFolderDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnStepFolderDelete.Image")));
            this.btnStepFolderDelete.Location = new System.Drawing.Point(178, 37);
            this.btnStepFolderDelete.Name = "btnStepFolderDelete";
            this.btnStepFolderDelete.Size = new System.Drawing.Size(22, 23);
            this.btnStepFolderDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnStepFolderDelete.TabIndex = 8;
            this.btnStepFolderDelete.Tooltip = "删除";
            this.btnStepFolderDelete.Click += new System.EventHandler(this.btnStepFolderDelete_Click);
            // 
            // btnStepFolderAdd
            // 
            this.btnStepFolderAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStepFolderAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStepFolderAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnStepFolderAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStepFolderAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnStepFolderAdd.Image")));
            this.btnStepFolderAdd.Location = new System.Drawing.Point(154, 37);
            this.btnStepFolderAdd.Name = "btnStepFolderAdd";
            this.btnStepFolderAdd.Size = new System.Drawing.Size(22, 23);
            this.btnStepFolderAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnStepFolderAdd.TabIndex = 7;
            this.btnStepFolderAdd.Tooltip = "添加";
            this.btnStepFolderAdd.Click += new System.EventHandler(this.btnStepFolderAdd_Click);
            // 
            // btnStepSelectRoot
            // 
            this.btnStepSelectRoot.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStepSelectRoot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStepSelectRoot.BackColor = System.Drawing.Color.Transparent;
            this.btnStepSelectRoot.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStepSelectRoot.Image = ((System.Drawing.Image)(resources.GetObject("btnStepSelectRoot.Image")));
            this.btnStepSelectRoot.Location = new System.Drawing.Point(205, 8);
            this.btnStepSelectRoot.Name = "btnStepSelectRoot";
            this.btnStepSelectRoot.Size = new System.Drawing.Size(22, 23);
            this.btnStepSelectRoot.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnStepSelectRoot.TabIndex = 6;
            this.btnStepSelectRoot.Tooltip = "选择根目录";
            this.btnStepSelectRoot.Click += new System.EventHandler(this.btnStepSelectRoot_Click);
            // 
            // btnStepFolderSet
            // 
            this.btnStepFolderSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStepFolderSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStepFolderSet.BackColor = System.Drawing.Color.Transparent;
            this.btnStepFolderSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStepFolderSet.Image = ((System.Drawing.Image)(resources.GetObject("btnStepFolderSet.Image")));
            this.btnStepFolderSet.Location = new System.Drawing.Point(204, 37);
            this.btnStepFolderSet.Name = "btnStepFolderSet";
            this.btnStepFolderSet.Size = new System.Drawing.Size(22, 23);
            this.btnStepFolderSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnStepFolderSet.TabIndex = 5;
            this.btnStepFolderSet.Tooltip = "设置";
            this.btnStepFolderSet.Click += new System.EventHandler(this.btnStepFolderSet_Click);
            // 
            // comboBaoxStepFolder
            // 
            this.comboBaoxStepFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBaoxStepFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBaoxStepFolder.FormattingEnabled = true;
            this.comboBaoxStepFolder.Location = new System.Drawing.Point(7, 38);
            this.comboBaoxStepFolder.Name = "comboBaoxStepFolder";
            this.comboBaoxStepFolder.Size = new System.Drawing.Size(144, 20);
            this.comboBaoxStepFolder.TabIndex = 3;
            this.comboBaoxStepFolder.SelectedIndexChanged += new System.EventHandler(this.comboBoxStepFolder_SelectedIndexChanged);
            // 
            // txtStepRoot
            // 
            this.txtStepRoot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStepRoot.Location = new System.Drawing.Point(8, 10);
            this.txtStepRoot.Name = "txtStepRoot";
            this.txtStepRoot.ReadOnly = true;
            this.txtStepRoot.Size = new System.Drawing.Size(192, 21);
            this.txtStepRoot.TabIndex = 1;
            // 
            // panelDockContainerBarcodeManager
            // 
            this.panelDockContainerBarcodeManager.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.panelDockContainerBarcodeManager.Controls.Add(this.panelBarcodeManager);
            this.panelDockContainerBarcodeManager.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainerBarcodeManager.Location = new System.Drawing.Point(3, 26);
            this.panelDockContainerBarcodeManager.Name = "panelDockContainerBarcodeManager";
            this.panelDockContainerBarcodeManager.Size = new System.Drawing.Size(233, 475);
            this.panelDockContainerBarcodeManager.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainerBarcodeManager.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainerBarcodeManager.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainerBarcodeManager.Style.GradientAngle = 90;
            this.panelDockContainerBarcodeManager.TabIndex = 4;
            // 
            // panelBarcodeManager
            // 
            this.panelBarcodeManager.Controls.Add(this.txtAppleName);
            this.panelBarcodeManager.Controls.Add(this.lblAppleName);
            this.panelBarcodeManager.Controls.Add(this.dataGridViewBarcode);
            this.panelBarcodeManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBarcodeManager.Location = new System.Drawing.Point(0, 0);
            this.panelBarcodeManager.Name = "panelBarcodeManager";
            this.panelBarcodeManager.Size = new System.Drawing.Size(233, 475);
            this.panelBarcodeManager.TabIndex = 0;
            // 
            // txtAppleName
            // 
            this.txtAppleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAppleName.Location = new System.Drawing.Point(79, 10);
            this.txtAppleName.Name = "txtAppleName";
            this.txtAppleName.Size = new System.Drawing.Size(148, 21);
            this.txtAppleName.TabIndex = 2;
            // 
            // lblAppleName
            // 
            this.lblAppleName.AutoSize = true;
            this.lblAppleName.Location = new System.Drawing.Point(3, 16);
            this.lblAppleName.Name = "lblAppleName";
            this.lblAppleName.Size = new System.Drawing.Size(41, 12);
            this.lblAppleName.TabIndex = 1;
            this.lblAppleName.Text = "文件名";
            // 
            // dataGridViewBarcode
            // 
            this.dataGridViewBarcode.AllowUserToAddRows = false;
            this.dataGridViewBarcode.AllowUserToResizeRows = false;
            this.dataGridViewBarcode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewBarcode.BackgroundColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.dataGridViewBarcode.bIntervalColor = false;
            this.dataGridViewBarcode.bNeedDisableGray = false;
            this.dataGridViewBarcode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewBarcode.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewBarcode.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewBarcode.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewBarcode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBarcode.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBarcodeCheck,
            this.colBarcodeChl,
            this.colBarcode,
            this.colBdmsBarcode,
            this.colRemark});
            this.dataGridViewBarcode.ContextMenuStrip = this.contextMenuStripBarocde;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewBarcode.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewBarcode.EnableCellValueChanged = true;
            this.dataGridViewBarcode.EnableHeadersVisualStyles = false;
            this.dataGridViewBarcode.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewBarcode.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridViewBarcode.Location = new System.Drawing.Point(4, 41);
            this.dataGridViewBarcode.Name = "dataGridViewBarcode";
            this.dataGridViewBarcode.ReDrawHead = false;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewBarcode.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewBarcode.RowHeadersVisible = false;
            this.dataGridViewBarcode.RowTemplate.Height = 23;
            this.dataGridViewBarcode.Size = new System.Drawing.Size(222, 429);
            this.dataGridViewBarcode.TabIndex = 0;
            this.dataGridViewBarcode.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBarcode_CellDoubleClick);
            this.dataGridViewBarcode.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewBarcode_CellValidating);
            this.dataGridViewBarcode.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBarcode_CellValueChanged);
            this.dataGridViewBarcode.SelectionChanged += new System.EventHandler(this.dataGridViewBarcode_SelectionChanged);
            this.dataGridViewBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewBarcode_KeyDown);
            this.dataGridViewBarcode.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewBarcode_MouseClick);
            // 
            // colBarcodeCheck
            // 
            this.colBarcodeCheck.HeaderText = "选择";
            this.colBarcodeCheck.Name = "colBarcodeCheck";
            this.colBarcodeCheck.Width = 40;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
        #endregion
    }
}
