using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using CommonCtrl;

namespace Steps
{
    partial class StepOtherView
    {
        /// <summary>
        /// 其他参数窗口：保护、工步值、条件、ATL 保护、DBC 与 SMBUS 条件各一页，下面是应用与确定、取消按钮
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.superTabControl = new SuperTabControl();
            this.tabPanelProtect = new SuperTabControlPanel();
            this.tabItemProtect = new SuperTabItem();
            this.tabPanelStepValue = new SuperTabControlPanel();
            this.tabItemStepValue = new SuperTabItem();
            this.dataGridViewStepValue = new DataGridViewNF();
            this.dataGridViewProtect = new DataGridViewNF();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemApplyToAllStep = new ToolStripMenuItem();
            this.ToolStripMenuItemApplyToAllChgStep = new ToolStripMenuItem();
            this.ToolStripMenuItemApplyToAllDChgStep = new ToolStripMenuItem();
            this.ToolStripMenuItemApplyToAllSameStep = new ToolStripMenuItem();
            this.ToolStripMenuItemDelete = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemDel = new ToolStripMenuItem();
            this.tabPanelIf = new SuperTabControlPanel();
            this.dataGridViewIf = new DataGridViewNF();
            this.tabItemIf = new SuperTabItem();
            this.ToolStripMenuItemDeleteAllPrt = new ToolStripMenuItem();
            this.ToolStripMenuItemDeleteAllIf = new ToolStripMenuItem();
            this.superTabItem3 = new SuperTabItem();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabPanelAtlPrt = new SuperTabControlPanel();
            this.tabItemAtlPrt = new SuperTabItem();
            this.panelAtlPrt = new PanelEx();
            this.panelEx1 = new PanelEx();
            this.btnApplyTo = new ButtonSub();
            this.btnApplyToSameStep = new ButtonItem();
            this.btnApplyToChgStep = new ButtonItem();
            this.btnApplyToAllStep = new ButtonItem();
            this.btnApplyToDChgStep = new ButtonItem();
            this.btnDelete = new ButtonItem();
            this.btnDeleteAll = new ButtonItem();
            this.colIfFunc = new DataGridViewTextBoxColumn();
            this.colIfValueType = new DataGridViewComboBoxColumn();
            this.colIfOperator = new DataGridViewComboBoxColumn();
            this.colIfCompareValue = new DataGridViewTextBoxColumn();
            this.colIfGoto = new DataGridViewComboBoxExColumn();
            this.colIfFill = new DataGridViewTextBoxColumn();
            this.colStepValueType = new DataGridViewComboBoxColumn();
            this.colStepValue = new DataGridViewTextBoxColumn();
            this.MenuItemToDesignatedStep = new ToolStripMenuItem();
            this.btnApplyToDesignatedStep = new ButtonItem();
            this.superTabControlPanelDBC = new SuperTabControlPanel();
            this.panelDBC = new PanelEx();
            this.superTabItemDBC = new SuperTabItem();
            this.dataGridViewOtherDBC = new DataGridViewNF();
            this.ToolStripMenuItemDeleteAllDBC = new ToolStripMenuItem();
            this.superTabControlPanelSMBUS = new SuperTabControlPanel();
            this.superTabItemSMBUS = new SuperTabItem();
            this.dataGridViewSmbus = new DataGridViewNF();
            this.ToolStripMenuItemDeleteAllSmbus = new ToolStripMenuItem();
            this.colPrtType = new DataGridViewComboBoxColumn();
            this.colPrtValue1 = new DataGridViewLimitTextBoxColumn();
            this.colPrtValue2 = new DataGridViewLimitTextBoxColumn();
            this.colPrtValue3 = new DataGridViewLimitTextBoxColumn();
            this.ToolStripMenuItemDeleteAllThisPrt = new ToolStripMenuItem();
            this.colDBCSignal = new DataGridViewComboBoxColumn();
            this.colDBCOperator = new DataGridViewComboBoxColumn();
            this.colDBCCompareValue = new DataGridViewLimitTextBoxColumn();
            this.colDBCGoto = new DataGridViewComboBoxExColumn();
            this.colDBCComment = new DataGridViewTextBoxColumn();
            this.colName = new DataGridViewComboBoxColumn();
            this.colSmbusOperator = new DataGridViewComboBoxColumn();
            this.colSmbusCompareValue = new DataGridViewLimitTextBoxColumn();
            this.colSmbusGoto = new DataGridViewComboBoxExColumn();
            this.colComment = new DataGridViewTextBoxColumn();
            this.SuspendLayout();
            // 
            // dataGridViewIf
            // 
            this.colIfFunc.Name = "colIfFunc";
            this.colIfFunc.HeaderText = "IfFunc";
            this.colIfValueType.Name = "colIfValueType";
            this.colIfValueType.HeaderText = "IfValueType";
            this.colIfOperator.Name = "colIfOperator";
            this.colIfOperator.HeaderText = "IfOperator";
            this.colIfCompareValue.Name = "colIfCompareValue";
            this.colIfCompareValue.HeaderText = "IfCompareValue";
            this.colIfGoto.Name = "colIfGoto";
            this.colIfGoto.HeaderText = "IfGoto";
            this.colIfFill.Name = "colIfFill";
            this.colIfFill.HeaderText = "IfFill";
            this.dataGridViewIf.AllowUserToResizeRows = false;
            this.dataGridViewIf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewIf.Name = "dataGridViewIf";
            this.dataGridViewIf.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIfFunc,
            this.colIfValueType,
            this.colIfOperator,
            this.colIfCompareValue,
            this.colIfGoto,
            this.colIfFill});
            this.dataGridViewIf.ContextMenuStrip = this.contextMenuStrip1;
            // 
            // dataGridViewStepValue
            // 
            this.colStepValueType.Name = "colStepValueType";
            this.colStepValueType.HeaderText = "StepValueType";
            this.colStepValue.Name = "colStepValue";
            this.colStepValue.HeaderText = "StepValue";
            this.dataGridViewStepValue.AllowUserToResizeRows = false;
            this.dataGridViewStepValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewStepValue.Name = "dataGridViewStepValue";
            this.dataGridViewStepValue.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStepValueType,
            this.colStepValue});
            this.dataGridViewStepValue.ContextMenuStrip = this.contextMenuStrip2;
            // 
            // dataGridViewProtect
            // 
            this.colPrtType.Name = "colPrtType";
            this.colPrtType.HeaderText = "PrtType";
            this.colPrtValue1.Name = "colPrtValue1";
            this.colPrtValue1.HeaderText = "PrtValue1";
            this.colPrtValue2.Name = "colPrtValue2";
            this.colPrtValue2.HeaderText = "PrtValue2";
            this.colPrtValue3.Name = "colPrtValue3";
            this.colPrtValue3.HeaderText = "PrtValue3";
            this.dataGridViewProtect.AllowUserToResizeRows = false;
            this.dataGridViewProtect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewProtect.Name = "dataGridViewProtect";
            this.dataGridViewProtect.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPrtType,
            this.colPrtValue1,
            this.colPrtValue2,
            this.colPrtValue3});
            this.dataGridViewProtect.ContextMenuStrip = this.contextMenuStrip1;
            // 
            // dataGridViewOtherDBC
            // 
            this.colDBCSignal.Name = "colDBCSignal";
            this.colDBCSignal.HeaderText = "DBCSignal";
            this.colDBCOperator.Name = "colDBCOperator";
            this.colDBCOperator.HeaderText = "DBCOperator";
            this.colDBCCompareValue.Name = "colDBCCompareValue";
            this.colDBCCompareValue.HeaderText = "DBCCompareValue";
            this.colDBCGoto.Name = "colDBCGoto";
            this.colDBCGoto.HeaderText = "DBCGoto";
            this.colDBCComment.Name = "colDBCComment";
            this.colDBCComment.HeaderText = "DBCComment";
            this.dataGridViewOtherDBC.AllowUserToResizeRows = false;
            this.dataGridViewOtherDBC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewOtherDBC.Name = "dataGridViewOtherDBC";
            this.dataGridViewOtherDBC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDBCSignal,
            this.colDBCOperator,
            this.colDBCCompareValue,
            this.colDBCGoto,
            this.colDBCComment});
            this.dataGridViewOtherDBC.ContextMenuStrip = this.contextMenuStrip1;
            // 
            // dataGridViewSmbus
            // 
            this.colName.Name = "colName";
            this.colName.HeaderText = "Name";
            this.colSmbusOperator.Name = "colSmbusOperator";
            this.colSmbusOperator.HeaderText = "SmbusOperator";
            this.colSmbusCompareValue.Name = "colSmbusCompareValue";
            this.colSmbusCompareValue.HeaderText = "SmbusCompareValue";
            this.colSmbusGoto.Name = "colSmbusGoto";
            this.colSmbusGoto.HeaderText = "SmbusGoto";
            this.colComment.Name = "colComment";
            this.colComment.HeaderText = "Comment";
            this.dataGridViewSmbus.AllowUserToResizeRows = false;
            this.dataGridViewSmbus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSmbus.Name = "dataGridViewSmbus";
            this.dataGridViewSmbus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colSmbusOperator,
            this.colSmbusCompareValue,
            this.colSmbusGoto,
            this.colComment});
            this.dataGridViewSmbus.ContextMenuStrip = this.contextMenuStrip1;
            // 
            // tabPanelProtect
            // 
            this.tabPanelProtect.Controls.Add(this.dataGridViewProtect);
            this.tabPanelProtect.Name = "tabPanelProtect";
            this.tabPanelProtect.TabItem = this.tabItemProtect;
            this.tabItemProtect.AttachedControl = this.tabPanelProtect;
            this.tabItemProtect.Name = "tabItemProtect";
            this.tabItemProtect.Text = "Protect";
            // 
            // tabPanelStepValue
            // 
            this.tabPanelStepValue.Controls.Add(this.dataGridViewStepValue);
            this.tabPanelStepValue.Name = "tabPanelStepValue";
            this.tabPanelStepValue.TabItem = this.tabItemStepValue;
            this.tabItemStepValue.AttachedControl = this.tabPanelStepValue;
            this.tabItemStepValue.Name = "tabItemStepValue";
            this.tabItemStepValue.Text = "StepValue";
            // 
            // tabPanelIf
            // 
            this.tabPanelIf.Controls.Add(this.dataGridViewIf);
            this.tabPanelIf.Name = "tabPanelIf";
            this.tabPanelIf.TabItem = this.tabItemIf;
            this.tabItemIf.AttachedControl = this.tabPanelIf;
            this.tabItemIf.Name = "tabItemIf";
            this.tabItemIf.Text = "If";
            // 
            // tabPanelAtlPrt
            // 
            this.panelAtlPrt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanelAtlPrt.Controls.Add(this.panelAtlPrt);
            this.tabPanelAtlPrt.Name = "tabPanelAtlPrt";
            this.tabPanelAtlPrt.TabItem = this.tabItemAtlPrt;
            this.tabItemAtlPrt.AttachedControl = this.tabPanelAtlPrt;
            this.tabItemAtlPrt.Name = "tabItemAtlPrt";
            this.tabItemAtlPrt.Text = "AtlPrt";
            // 
            // superTabControlPanelDBC
            // 
            this.panelDBC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanelDBC.Controls.Add(this.panelDBC);
            this.superTabControlPanelDBC.Name = "superTabControlPanelDBC";
            this.superTabControlPanelDBC.TabItem = this.superTabItemDBC;
            this.superTabItemDBC.AttachedControl = this.superTabControlPanelDBC;
            this.superTabItemDBC.Name = "superTabItemDBC";
            this.superTabItemDBC.Text = "DBC";
            // 
            // superTabControlPanelSMBUS
            // 
            this.superTabControlPanelSMBUS.Controls.Add(this.dataGridViewSmbus);
            this.superTabControlPanelSMBUS.Name = "superTabControlPanelSMBUS";
            this.superTabControlPanelSMBUS.TabItem = this.superTabItemSMBUS;
            this.superTabItemSMBUS.AttachedControl = this.superTabControlPanelSMBUS;
            this.superTabItemSMBUS.Name = "superTabItemSMBUS";
            this.superTabItemSMBUS.Text = "SMBUS";
            this.superTabItem3.Name = "superTabItem3";
            this.superTabItem3.Visible = false;
            this.superTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControl.Name = "superTabControl";
            this.superTabControl.Controls.Add(this.tabPanelProtect);
            this.superTabControl.Controls.Add(this.tabPanelStepValue);
            this.superTabControl.Controls.Add(this.tabPanelIf);
            this.superTabControl.Controls.Add(this.tabPanelAtlPrt);
            this.superTabControl.Controls.Add(this.superTabControlPanelDBC);
            this.superTabControl.Controls.Add(this.superTabControlPanelSMBUS);
            this.superTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabItemProtect,
            this.tabItemStepValue,
            this.tabItemIf,
            this.tabItemAtlPrt,
            this.superTabItemDBC,
            this.superTabItemSMBUS,
            this.superTabItem3});
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemApplyToAllStep,
            this.ToolStripMenuItemApplyToAllChgStep,
            this.ToolStripMenuItemApplyToAllDChgStep,
            this.ToolStripMenuItemApplyToAllSameStep,
            this.ToolStripMenuItemDelete,
            this.toolStripSeparator1,
            this.ToolStripMenuItemDeleteAllPrt,
            this.ToolStripMenuItemDeleteAllIf,
            this.MenuItemToDesignatedStep,
            this.ToolStripMenuItemDeleteAllDBC,
            this.ToolStripMenuItemDeleteAllSmbus,
            this.ToolStripMenuItemDeleteAllThisPrt});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemDel});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.ToolStripMenuItemApplyToAllStep.Name = "ToolStripMenuItemApplyToAllStep";
            this.ToolStripMenuItemApplyToAllChgStep.Name = "ToolStripMenuItemApplyToAllChgStep";
            this.ToolStripMenuItemApplyToAllDChgStep.Name = "ToolStripMenuItemApplyToAllDChgStep";
            this.ToolStripMenuItemApplyToAllSameStep.Name = "ToolStripMenuItemApplyToAllSameStep";
            this.ToolStripMenuItemDelete.Name = "ToolStripMenuItemDelete";
            this.ToolStripMenuItemDeleteAllPrt.Name = "ToolStripMenuItemDeleteAllPrt";
            this.ToolStripMenuItemDeleteAllIf.Name = "ToolStripMenuItemDeleteAllIf";
            this.MenuItemToDesignatedStep.Name = "MenuItemToDesignatedStep";
            this.ToolStripMenuItemDeleteAllDBC.Name = "ToolStripMenuItemDeleteAllDBC";
            this.ToolStripMenuItemDeleteAllSmbus.Name = "ToolStripMenuItemDeleteAllSmbus";
            this.ToolStripMenuItemDeleteAllThisPrt.Name = "ToolStripMenuItemDeleteAllThisPrt";
            this.ToolStripMenuItemDel.Name = "ToolStripMenuItemDel";
            this.btnApplyTo.SubItems.AddRange(new DevComponents.DotNetBar.ButtonItem[] {
            this.btnApplyToSameStep,
            this.btnApplyToChgStep,
            this.btnApplyToDChgStep,
            this.btnApplyToAllStep,
            this.btnApplyToDesignatedStep,
            this.btnDelete,
            this.btnDeleteAll});
            this.btnApplyTo.Name = "btnApplyTo";
            this.btnApplyTo.Size = new System.Drawing.Size(160, 25);
            this.btnApplyTo.Location = new System.Drawing.Point(6, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(440, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(520, 6);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Height = 38;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Controls.Add(this.btnApplyTo);
            this.panelEx1.Controls.Add(this.btnOK);
            this.panelEx1.Controls.Add(this.btnCancel);
            // 
            // 事件
            // 
            this.MenuItemToDesignatedStep.Click += new System.EventHandler(this.MenuItemToDesignatedStep_Click);
            this.Load += new System.EventHandler(this.StepOtherView_Load);
            this.Click += new System.EventHandler(this.StepOtherView_Click);
            this.ToolStripMenuItemApplyToAllChgStep.Click += new System.EventHandler(this.ToolStripMenuItemApplyToAllChgStep_Click);
            this.ToolStripMenuItemApplyToAllDChgStep.Click += new System.EventHandler(this.ToolStripMenuItemApplyToAllDChgStep_Click);
            this.ToolStripMenuItemApplyToAllSameStep.Click += new System.EventHandler(this.ToolStripMenuItemApplyToAllSameStep_Click);
            this.ToolStripMenuItemApplyToAllStep.Click += new System.EventHandler(this.ToolStripMenuItemApplyToAllStep_Click);
            this.ToolStripMenuItemDelete.Click += new System.EventHandler(this.ToolStripMenuItemDelete_Click);
            this.ToolStripMenuItemDeleteAllDBC.Click += new System.EventHandler(this.ToolStripMenuItemDeleteAllDBC_Click);
            this.ToolStripMenuItemDeleteAllIf.Click += new System.EventHandler(this.ToolStripMenuItemDeleteAllIf_Click);
            this.ToolStripMenuItemDeleteAllPrt.Click += new System.EventHandler(this.ToolStripMenuItemDeleteAllPrt_Click);
            this.ToolStripMenuItemDeleteAllSmbus.Click += new System.EventHandler(this.ToolStripMenuItemDeleteAllSmbus_Click);
            this.ToolStripMenuItemDeleteAllThisPrt.Click += new System.EventHandler(this.ToolStripMenuItemDeleteAllThisPrt_Click);
            this.btnApplyTo.Click += new System.EventHandler(this.btnApplyTo_Click);
            this.btnApplyToAllStep.Click += new System.EventHandler(this.btnApplyToAllStep_Click);
            this.btnApplyToChgStep.Click += new System.EventHandler(this.btnApplyToChgStep_Click);
            this.btnApplyToDChgStep.Click += new System.EventHandler(this.btnApplyToDChgStep_Click);
            this.btnApplyToDesignatedStep.Click += new System.EventHandler(this.btnApplyToDesignatedStep_Click);
            this.btnApplyToSameStep.Click += new System.EventHandler(this.btnApplyToSameStep_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            this.dataGridViewIf.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewIf_EditingControlShowing);
            this.dataGridViewIf.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewIf_CellEndEdit);
            this.dataGridViewIf.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewIf_CellValidating);
            this.dataGridViewIf.CurrentCellChanged += new System.EventHandler(this.dataGridViewIf_CurrentCellChanged);
            this.dataGridViewIf.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewIf_CellDoubleClick);
            this.dataGridViewIf.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewIf_RowsAdded);
            this.dataGridViewOtherDBC.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewOtherDBC_CellValidating);
            this.dataGridViewOtherDBC.CurrentCellChanged += new System.EventHandler(this.dataGridViewOtherDBC_CurrentCellChanged);
            this.dataGridViewOtherDBC.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewOtherDBC_DataError);
            this.dataGridViewOtherDBC.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewOtherDBC_EditingControlShowing);
            this.dataGridViewOtherDBC.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewOtherDBC_RowsAdded);
            this.dataGridViewOtherDBC.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewOtherDBC_MouseClick);
            this.dataGridViewProtect.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewPrt_EditingControlShowing);
            this.dataGridViewProtect.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewPrt_CellValidating);
            this.dataGridViewProtect.CurrentCellChanged += new System.EventHandler(this.dataGridViewPrt_CurrentCellChanged);
            this.dataGridViewProtect.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPrt_CellDoubleClick);
            this.dataGridViewSmbus.CurrentCellChanged += new System.EventHandler(this.dataGridViewSmbus_CurrentCellChanged);
            this.dataGridViewSmbus.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewSmbus_EditingControlShowing);
            this.dataGridViewSmbus.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewSmbus_RowsAdded);
            this.dataGridViewSmbus.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewSmbus_MouseClick);
            this.dataGridViewSmbus.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSmbus_CellDoubleClick);
            this.dataGridViewSmbus.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewSmbus_DataError);
            this.dataGridViewSmbus.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSmbus_CellLeave);
            this.dataGridViewStepValue.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewStepValue_EditingControlShowing);
            this.dataGridViewStepValue.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewStepValue_CellEndEdit);
            this.dataGridViewStepValue.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewStepValue_CellValidating);
            this.dataGridViewStepValue.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewStepValue_DataError);
            this.dataGridViewStepValue.CurrentCellChanged += new System.EventHandler(this.dataGridViewStepValue_CurrentCellChanged);
            this.dataGridViewStepValue.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewStepValue_CellDoubleClick);
            // 
            // StepOtherView
            // 
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.superTabControl);
            this.Controls.Add(this.panelEx1);
            this.Name = "StepOtherView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
