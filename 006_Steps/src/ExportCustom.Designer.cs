using System.Drawing;
using System.Windows.Forms;

namespace Steps
{
    partial class ExportCustom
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxExcelSet = new GroupBox();
            this.checkBoxUnit = new CheckBox();
            this.checkBoxChlInfo = new CheckBox();
            this.checkBoxCycle = new CheckBox();
            this.checkBoxStep = new CheckBox();
            this.checkBoxRecord = new CheckBox();
            this.checkBoxCurve = new CheckBox();
            this.checkBoxAux = new CheckBox();
            this.checkBoxLog = new CheckBox();
            this.checkBoxFree = new CheckBox();
            this.txtSheetNameUnit = new TextBox();
            this.txtSheetNameChlInfo = new TextBox();
            this.txtSheetNameCycle = new TextBox();
            this.txtSheetNameStep = new TextBox();
            this.txtSheetNameRecord = new TextBox();
            this.txtSheetNameCurve = new TextBox();
            this.txtSheetNameAux = new TextBox();
            this.txtSheetNameLog = new TextBox();
            this.txtSheetNameFree = new TextBox();
            this.groupBoxTxtSet = new GroupBox();
            this.radioButtonCycle = new RadioButton();
            this.radioButtonStep = new RadioButton();
            this.radioButtonDetail = new RadioButton();
            this.tabControl = new TabControl();
            this.tabPageUnit = new TabPage();
            this.tabPageChlInfo = new TabPage();
            this.tabPageCycle = new TabPage();
            this.tabPageStep = new TabPage();
            this.tabPageRecord = new TabPage();
            this.tabPageCurve = new TabPage();
            this.tabPageAux = new TabPage();
            this.checkBoxUnitFunction = new CheckBox();
            this.checkBoxWithUnit = new CheckBox();
            this.rbUnitAppendTitle = new RadioButton();
            this.rbUnitNextRow = new RadioButton();
            this.dataGridViewStepInfo = new DataGridView();
            this.colChlInfoCheck = new DataGridViewCheckBoxColumn();
            this.colChlInfoValue = new DataGridViewTextBoxColumn();
            this.dataGridViewCycle = new DataGridView();
            this.colCycleTitleCheck = new DataGridViewCheckBoxColumn();
            this.colCycleTitleParam = new DataGridViewTextBoxColumn();
            this.colCycleTitleCustom = new DataGridViewTextBoxColumn();
            this.btnUpCycle = new Button();
            this.btnDownCycle = new Button();
            this.panelCycleRange = new Panel();
            this.rbCycleRangeAll = new RadioButton();
            this.rbCycleRangeFrom = new RadioButton();
            this.txtCycleRangeFrom = new TextBox();
            this.txtCycleRangeTo = new TextBox();
            this.lblCycleDataStartRow = new Label();
            this.txtCycleDataStartRow = new TextBox();
            this.dataGridViewStep = new DataGridView();
            this.colStepTitleCheck = new DataGridViewCheckBoxColumn();
            this.colStepTitleParam = new DataGridViewTextBoxColumn();
            this.colStepTitleCustom = new DataGridViewTextBoxColumn();
            this.btnUpStep = new Button();
            this.btnDownStep = new Button();
            this.panelStepRange = new Panel();
            this.rbAllStep = new RadioButton();
            this.rbStepFrom = new RadioButton();
            this.txtStepFrom = new TextBox();
            this.txtStepTo = new TextBox();
            this.panelStepType = new Panel();
            this.rbAllStepType = new RadioButton();
            this.rbSomeStepType = new RadioButton();
            this.cbChgStep = new CheckBox();
            this.cbDChgStep = new CheckBox();
            this.lblStepDataStartRow = new Label();
            this.txtStepDataStartRow = new TextBox();
            this.dataGridViewRecord = new DataGridView();
            this.colRecordTitleCheck = new DataGridViewCheckBoxColumn();
            this.colRecordTitleParam = new DataGridViewTextBoxColumn();
            this.colRecordTitleCustom = new DataGridViewTextBoxColumn();
            this.btnUpDetail = new Button();
            this.btnDownDetail = new Button();
            this.panelCycleDetail = new Panel();
            this.rbAllCycleDetail = new RadioButton();
            this.rbCycleFromDetail = new RadioButton();
            this.txtCycleFromDetail = new TextBox();
            this.txtCycleToDetail = new TextBox();
            this.panelStepDetail = new Panel();
            this.rbAllStepDetail = new RadioButton();
            this.rbStepFromDetail = new RadioButton();
            this.txtStepFromDetail = new TextBox();
            this.txtStepToDetail = new TextBox();
            this.panelStepTypeDetail = new Panel();
            this.rbAllStepTypeDetail = new RadioButton();
            this.rbSomeStepTypeDetail = new RadioButton();
            this.cbChgStepDetail = new CheckBox();
            this.cbDChgStepDetail = new CheckBox();
            this.lblDetailDataStartRow = new Label();
            this.txtDetailDataStartRow = new TextBox();
            this.advTreeCurve = new DevComponents.AdvTree.AdvTree();
            this.btnAddCurve = new Button();
            this.contextMenuStripCurve = new ContextMenuStrip(this.components);
            this.MenuItemDelCurve = new ToolStripMenuItem();
            this.dataGridViewAux = new DataGridView();
            this.colSelectAux = new DataGridViewCheckBoxColumn();
            this.colAuxParam = new DataGridViewTextBoxColumn();
            this.lblAuxDataStartRow = new Label();
            this.txtAuxDataStartRow = new TextBox();
            this.SuspendLayout();
            // 
            // groupBoxExcelSet: 各表是否导出及表名
            // 
            this.groupBoxExcelSet.Location = new Point(8, 8);
            this.groupBoxExcelSet.Size = new Size(464, 150);
            this.groupBoxExcelSet.Text = "Excel设置";
            CheckBox[] sheetChecks = { checkBoxUnit, checkBoxChlInfo, checkBoxCycle, checkBoxStep, checkBoxRecord, checkBoxCurve, checkBoxAux, checkBoxLog, checkBoxFree };
            TextBox[] sheetNames = { txtSheetNameUnit, txtSheetNameChlInfo, txtSheetNameCycle, txtSheetNameStep, txtSheetNameRecord, txtSheetNameCurve, txtSheetNameAux, txtSheetNameLog, txtSheetNameFree };
            string[] sheetTexts = { "单位", "通道信息", "循环", "工步", "记录", "曲线", "辅助通道", "日志", "闲时数据" };
            for (int i = 0; i < sheetChecks.Length; i++)
            {
                int x = 10 + (i % 3) * 150;
                int y = 20 + (i / 3) * 42;
                sheetChecks[i].AutoSize = true;
                sheetChecks[i].Location = new Point(x, y);
                sheetChecks[i].Text = sheetTexts[i];
                sheetNames[i].Location = new Point(x, y + 18);
                sheetNames[i].Size = new Size(140, 21);
                this.groupBoxExcelSet.Controls.Add(sheetChecks[i]);
                this.groupBoxExcelSet.Controls.Add(sheetNames[i]);
            }
            // 
            // groupBoxTxtSet: 文本文件导出哪一层数据
            // 
            this.groupBoxTxtSet.Location = new Point(8, 8);
            this.groupBoxTxtSet.Size = new Size(464, 150);
            this.groupBoxTxtSet.Text = "TXT设置";
            this.groupBoxTxtSet.Visible = false;
            this.radioButtonCycle.AutoSize = true;
            this.radioButtonCycle.Location = new Point(10, 24);
            this.radioButtonCycle.Text = "循环";
            this.radioButtonStep.AutoSize = true;
            this.radioButtonStep.Location = new Point(110, 24);
            this.radioButtonStep.Text = "工步";
            this.radioButtonDetail.AutoSize = true;
            this.radioButtonDetail.Location = new Point(210, 24);
            this.radioButtonDetail.Text = "记录";
            this.groupBoxTxtSet.Controls.AddRange(new Control[] { radioButtonCycle, radioButtonStep, radioButtonDetail });
            // 
            // tabControl
            // 
            this.tabControl.Location = new Point(8, 164);
            this.tabControl.Size = new Size(464, 330);
            this.tabControl.Controls.AddRange(new Control[] { tabPageUnit, tabPageChlInfo, tabPageCycle, tabPageStep, tabPageRecord, tabPageCurve, tabPageAux });
            this.tabPageUnit.Text = "单位";
            this.tabPageChlInfo.Text = "通道信息";
            this.tabPageCycle.Text = "循环";
            this.tabPageStep.Text = "工步";
            this.tabPageRecord.Text = "记录";
            this.tabPageCurve.Text = "曲线";
            this.tabPageAux.Text = "辅助通道";
            // 
            // tabPageUnit
            // 
            this.checkBoxUnitFunction.AutoSize = true;
            this.checkBoxUnitFunction.Location = new Point(10, 12);
            this.checkBoxUnitFunction.Text = "显示单位表";
            this.checkBoxWithUnit.AutoSize = true;
            this.checkBoxWithUnit.Location = new Point(10, 40);
            this.checkBoxWithUnit.Text = "数据带单位";
            this.rbUnitAppendTitle.AutoSize = true;
            this.rbUnitAppendTitle.Location = new Point(10, 68);
            this.rbUnitAppendTitle.Text = "单位接在标题后";
            this.rbUnitNextRow.AutoSize = true;
            this.rbUnitNextRow.Location = new Point(10, 96);
            this.rbUnitNextRow.Text = "单位在标题下一行";
            this.tabPageUnit.Controls.AddRange(new Control[] { checkBoxUnitFunction, checkBoxWithUnit, rbUnitAppendTitle, rbUnitNextRow });
            // 
            // tabPageChlInfo
            // 
            this.colChlInfoCheck.Name = "colChlInfoCheck";
            this.colChlInfoCheck.HeaderText = "选择";
            this.colChlInfoCheck.Width = 50;
            this.colChlInfoValue.Name = "colChlInfoValue";
            this.colChlInfoValue.HeaderText = "参数";
            this.colChlInfoValue.ReadOnly = true;
            this.colChlInfoValue.Width = 300;
            InitGrid(this.dataGridViewStepInfo, new Point(6, 6), new Size(444, 290), colChlInfoCheck, colChlInfoValue);
            this.tabPageChlInfo.Controls.Add(this.dataGridViewStepInfo);
            // 
            // tabPageCycle
            // 
            InitTitleColumns(colCycleTitleCheck, colCycleTitleParam, colCycleTitleCustom, "colCycleTitle");
            InitGrid(this.dataGridViewCycle, new Point(6, 6), new Size(390, 220), colCycleTitleCheck, colCycleTitleParam, colCycleTitleCustom);
            InitUpDown(this.btnUpCycle, this.btnDownCycle);
            InitRange(this.panelCycleRange, new Point(6, 232), rbCycleRangeAll, "全部循环", rbCycleRangeFrom, "循环", txtCycleRangeFrom, txtCycleRangeTo);
            InitStartRow(this.lblCycleDataStartRow, this.txtCycleDataStartRow, new Point(6, 272));
            this.tabPageCycle.Controls.AddRange(new Control[] { dataGridViewCycle, btnUpCycle, btnDownCycle, panelCycleRange, lblCycleDataStartRow, txtCycleDataStartRow });
            // 
            // tabPageStep
            // 
            InitTitleColumns(colStepTitleCheck, colStepTitleParam, colStepTitleCustom, "colStepTitle");
            InitGrid(this.dataGridViewStep, new Point(6, 6), new Size(390, 190), colStepTitleCheck, colStepTitleParam, colStepTitleCustom);
            InitUpDown(this.btnUpStep, this.btnDownStep);
            InitRange(this.panelStepRange, new Point(6, 200), rbAllStep, "全部工步", rbStepFrom, "工步", txtStepFrom, txtStepTo);
            InitStepType(this.panelStepType, new Point(6, 226), rbAllStepType, rbSomeStepType, cbChgStep, cbDChgStep);
            InitStartRow(this.lblStepDataStartRow, this.txtStepDataStartRow, new Point(6, 272));
            this.tabPageStep.Controls.AddRange(new Control[] { dataGridViewStep, btnUpStep, btnDownStep, panelStepRange, panelStepType, lblStepDataStartRow, txtStepDataStartRow });
            // 
            // tabPageRecord
            // 
            InitTitleColumns(colRecordTitleCheck, colRecordTitleParam, colRecordTitleCustom, "colRecordTitle");
            InitGrid(this.dataGridViewRecord, new Point(6, 6), new Size(390, 160), colRecordTitleCheck, colRecordTitleParam, colRecordTitleCustom);
            InitUpDown(this.btnUpDetail, this.btnDownDetail);
            InitRange(this.panelCycleDetail, new Point(6, 170), rbAllCycleDetail, "全部循环", rbCycleFromDetail, "循环", txtCycleFromDetail, txtCycleToDetail);
            InitRange(this.panelStepDetail, new Point(6, 196), rbAllStepDetail, "全部工步", rbStepFromDetail, "工步", txtStepFromDetail, txtStepToDetail);
            InitStepType(this.panelStepTypeDetail, new Point(6, 222), rbAllStepTypeDetail, rbSomeStepTypeDetail, cbChgStepDetail, cbDChgStepDetail);
            InitStartRow(this.lblDetailDataStartRow, this.txtDetailDataStartRow, new Point(6, 272));
            this.tabPageRecord.Controls.AddRange(new Control[] { dataGridViewRecord, btnUpDetail, btnDownDetail, panelCycleDetail, panelStepDetail, panelStepTypeDetail, lblDetailDataStartRow, txtDetailDataStartRow });
            // 
            // tabPageCurve
            // 
            this.advTreeCurve.Location = new Point(6, 6);
            this.advTreeCurve.Size = new Size(360, 290);
            this.advTreeCurve.ContextMenuStrip = this.contextMenuStripCurve;
            this.btnAddCurve.Location = new Point(372, 6);
            this.btnAddCurve.Size = new Size(78, 23);
            this.btnAddCurve.Text = "添加曲线";
            this.btnAddCurve.Click += new System.EventHandler(this.btnAddCurve_Click);
            this.MenuItemDelCurve.Text = "删除";
            this.MenuItemDelCurve.Click += new System.EventHandler(this.MenuItemDelCurve_Click);
            this.contextMenuStripCurve.Items.Add(this.MenuItemDelCurve);
            this.contextMenuStripCurve.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripCurve_Opening);
            this.tabPageCurve.Controls.AddRange(new Control[] { advTreeCurve, btnAddCurve });
            // 
            // tabPageAux
            // 
            this.colSelectAux.Name = "colSelectAux";
            this.colSelectAux.HeaderText = "选择";
            this.colSelectAux.Width = 50;
            this.colAuxParam.Name = "colAuxParam";
            this.colAuxParam.HeaderText = "参数";
            this.colAuxParam.ReadOnly = true;
            this.colAuxParam.Width = 300;
            InitGrid(this.dataGridViewAux, new Point(6, 6), new Size(444, 256), colSelectAux, colAuxParam);
            InitStartRow(this.lblAuxDataStartRow, this.txtAuxDataStartRow, new Point(6, 272));
            this.tabPageAux.Controls.AddRange(new Control[] { dataGridViewAux, lblAuxDataStartRow, txtAuxDataStartRow });
            // 
            // ExportCustom
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 502);
            this.Controls.Add(this.groupBoxExcelSet);
            this.Controls.Add(this.groupBoxTxtSet);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ExportCustom";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "自定义报表";
            this.FormClosing += new FormClosingEventHandler(this.ExportCustom_FormClosing);
            this.Load += new System.EventHandler(this.ExportCustom_Load);
            this.ResumeLayout(false);
        }

        private void InitGrid(DataGridView grid, Point location, Size size, params DataGridViewColumn[] columns)
        {
            grid.Location = location;
            grid.Size = size;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.Columns.AddRange(columns);
            grid.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView_CurrentCellDirtyStateChanged);
            grid.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            grid.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
        }

        private void InitTitleColumns(DataGridViewCheckBoxColumn colCheck, DataGridViewTextBoxColumn colParam, DataGridViewTextBoxColumn colCustom, string name)
        {
            colCheck.Name = name + "Check";
            colCheck.HeaderText = "选择";
            colCheck.Width = 50;
            colParam.Name = name + "Param";
            colParam.HeaderText = "参数";
            colParam.ReadOnly = true;
            colParam.Width = 160;
            colCustom.Name = name + "Custom";
            colCustom.HeaderText = "自定义标题";
            colCustom.Width = 160;
        }

        private void InitUpDown(Button btnUp, Button btnDown)
        {
            btnUp.Location = new Point(402, 6);
            btnUp.Size = new Size(48, 23);
            btnUp.Text = "↑";
            btnUp.Click += new System.EventHandler(this.btnUp_Click);
            btnDown.Location = new Point(402, 35);
            btnDown.Size = new Size(48, 23);
            btnDown.Text = "↓";
            btnDown.Click += new System.EventHandler(this.btnDown_Click);
        }

        private void InitRange(Panel panel, Point location, RadioButton rbAll, string allText, RadioButton rbFrom, string fromText, TextBox txtFrom, TextBox txtTo)
        {
            panel.Location = location;
            panel.Size = new Size(444, 24);
            rbAll.AutoSize = true;
            rbAll.Location = new Point(0, 3);
            rbAll.Text = allText;
            rbAll.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            rbFrom.AutoSize = true;
            rbFrom.Location = new Point(110, 3);
            rbFrom.Text = fromText;
            rbFrom.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            txtFrom.Location = new Point(180, 1);
            txtFrom.Size = new Size(60, 21);
            txtTo.Location = new Point(260, 1);
            txtTo.Size = new Size(60, 21);
            panel.Controls.AddRange(new Control[] { rbAll, rbFrom, txtFrom, txtTo });
        }

        private void InitStepType(Panel panel, Point location, RadioButton rbAll, RadioButton rbSome, CheckBox cbChg, CheckBox cbDChg)
        {
            panel.Location = location;
            panel.Size = new Size(444, 44);
            rbAll.AutoSize = true;
            rbAll.Location = new Point(0, 3);
            rbAll.Text = "全部工步类型";
            rbAll.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            rbSome.AutoSize = true;
            rbSome.Location = new Point(110, 3);
            rbSome.Text = "部分工步类型";
            rbSome.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            cbChg.AutoSize = true;
            cbChg.Location = new Point(110, 24);
            cbChg.Text = "充电";
            cbDChg.AutoSize = true;
            cbDChg.Location = new Point(190, 24);
            cbDChg.Text = "放电";
            panel.Controls.AddRange(new Control[] { rbAll, rbSome, cbChg, cbDChg });
        }

        private void InitStartRow(Label lbl, TextBox txt, Point location)
        {
            lbl.AutoSize = true;
            lbl.Location = new Point(location.X, location.Y + 3);
            lbl.Text = "数据起始行";
            txt.Location = new Point(location.X + 90, location.Y);
            txt.Size = new Size(60, 21);
        }

        #endregion

        private GroupBox groupBoxExcelSet;
        private CheckBox checkBoxUnit;
        private CheckBox checkBoxChlInfo;
        private CheckBox checkBoxCycle;
        private CheckBox checkBoxStep;
        private CheckBox checkBoxRecord;
        private CheckBox checkBoxCurve;
        private CheckBox checkBoxAux;
        private CheckBox checkBoxLog;
        private CheckBox checkBoxFree;
        private TextBox txtSheetNameUnit;
        private TextBox txtSheetNameChlInfo;
        private TextBox txtSheetNameCycle;
        private TextBox txtSheetNameStep;
        private TextBox txtSheetNameRecord;
        private TextBox txtSheetNameCurve;
        private TextBox txtSheetNameAux;
        private TextBox txtSheetNameLog;
        private TextBox txtSheetNameFree;
        private GroupBox groupBoxTxtSet;
        private RadioButton radioButtonCycle;
        private RadioButton radioButtonStep;
        private RadioButton radioButtonDetail;
        private TabControl tabControl;
        private TabPage tabPageUnit;
        private TabPage tabPageChlInfo;
        private TabPage tabPageCycle;
        private TabPage tabPageStep;
        private TabPage tabPageRecord;
        private TabPage tabPageCurve;
        private TabPage tabPageAux;
        private CheckBox checkBoxUnitFunction;
        private CheckBox checkBoxWithUnit;
        private RadioButton rbUnitAppendTitle;
        private RadioButton rbUnitNextRow;
        private DataGridView dataGridViewStepInfo;
        private DataGridViewCheckBoxColumn colChlInfoCheck;
        private DataGridViewTextBoxColumn colChlInfoValue;
        private DataGridView dataGridViewCycle;
        private DataGridViewCheckBoxColumn colCycleTitleCheck;
        private DataGridViewTextBoxColumn colCycleTitleParam;
        private DataGridViewTextBoxColumn colCycleTitleCustom;
        private Button btnUpCycle;
        private Button btnDownCycle;
        private Panel panelCycleRange;
        private RadioButton rbCycleRangeAll;
        private RadioButton rbCycleRangeFrom;
        private TextBox txtCycleRangeFrom;
        private TextBox txtCycleRangeTo;
        private Label lblCycleDataStartRow;
        private TextBox txtCycleDataStartRow;
        private DataGridView dataGridViewStep;
        private DataGridViewCheckBoxColumn colStepTitleCheck;
        private DataGridViewTextBoxColumn colStepTitleParam;
        private DataGridViewTextBoxColumn colStepTitleCustom;
        private Button btnUpStep;
        private Button btnDownStep;
        private Panel panelStepRange;
        private RadioButton rbAllStep;
        private RadioButton rbStepFrom;
        private TextBox txtStepFrom;
        private TextBox txtStepTo;
        private Panel panelStepType;
        private RadioButton rbAllStepType;
        private RadioButton rbSomeStepType;
        private CheckBox cbChgStep;
        private CheckBox cbDChgStep;
        private Label lblStepDataStartRow;
        private TextBox txtStepDataStartRow;
        private DataGridView dataGridViewRecord;
        private DataGridViewCheckBoxColumn colRecordTitleCheck;
        private DataGridViewTextBoxColumn colRecordTitleParam;
        private DataGridViewTextBoxColumn colRecordTitleCustom;
        private Button btnUpDetail;
        private Button btnDownDetail;
        private Panel panelCycleDetail;
        private RadioButton rbAllCycleDetail;
        private RadioButton rbCycleFromDetail;
        private TextBox txtCycleFromDetail;
        private TextBox txtCycleToDetail;
        private Panel panelStepDetail;
        private RadioButton rbAllStepDetail;
        private RadioButton rbStepFromDetail;
        private TextBox txtStepFromDetail;
        private TextBox txtStepToDetail;
        private Panel panelStepTypeDetail;
        private RadioButton rbAllStepTypeDetail;
        private RadioButton rbSomeStepTypeDetail;
        private CheckBox cbChgStepDetail;
        private CheckBox cbDChgStepDetail;
        private Label lblDetailDataStartRow;
        private TextBox txtDetailDataStartRow;
        private DevComponents.AdvTree.AdvTree advTreeCurve;
        private Button btnAddCurve;
        private ContextMenuStrip contextMenuStripCurve;
        private ToolStripMenuItem MenuItemDelCurve;
        private DataGridView dataGridViewAux;
        private DataGridViewCheckBoxColumn colSelectAux;
        private DataGridViewTextBoxColumn colAuxParam;
        private Label lblAuxDataStartRow;
        private TextBox txtAuxDataStartRow;
    }
}
