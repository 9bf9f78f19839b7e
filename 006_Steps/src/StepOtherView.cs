/*
 * Provides a modal dialog for editing one step's extra settings: step values, protection and
 * recording, "If" jump conditions, DBC signal conditions, SMBUS conditions and an optional
 * advanced-protection page. The caller passes an OtherValue to the constructor and sets properties
 * such as SysConfig, StepType and EnableEdit before showing the form, because those values are
 * read only when Load runs. Load removes tabs according to the hide list and start mode, fills
 * each grid and sets up the apply menu for the step type. On OK, each section is read back in a
 * fixed order, and the first failure keeps the dialog open. Delete-all actions that span several
 * steps are raised as events for the owner to carry out, and then the matching grid here is
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Common;
using Common.Resource;
using CommonCtrl;

namespace Steps
{
    public partial class StepOtherView : Form
    {
        /// <summary>
        /// Defaults to Rest until the caller sets StepType; Load passes it to AllowAtlPrt and
        /// InitApplyMenu.
        /// </summary>
        private StepType.type _stepType = Common.StepType.type.Rest;
        private List<float> _listStepRange = new List<float>();
        /// <summary>
        /// A fresh default instance until the caller replaces it; Load reads sysSet from it for tab
        /// visibility, start mode and whether advanced protection is allowed.
        /// </summary>
        private SysConfigParam _sysConfig = new SysConfigParam();
        private bool _isBuildTest;
        private DevType.type _devType;
        private Channel _currChl;
        private int _stepID;
        /// <summary>
        /// When false the dialog is view-only: OK closes without reading the grids, both context
        /// menus are cancelled, the apply button is hidden, and the advanced-protection page
        /// appears only if the data already holds such items.
        /// </summary>
        private bool _enableEdit = true;
        private bool _haveAux = true;
        private float _currRange = 1000;
        private int _voltRange = 1000;
        private AtlPrtItem _atlPrtWnd;
        /// <summary>
        /// Set only by the constructor and exposed read-only through OtherValueParam; OK writes the
        /// advanced-protection result straight into this object.
        /// </summary>
        private OtherValue _otherValue;
        private int _auxVoltRange;
        private int _auxTempRange;
        private List<DBC> _listDbc = new List<DBC>();
        private Grouping _cusVarGroup = new Grouping();
        private List<string> ListDbcIfStr = new List<string>();
        private List<string> ListDbcGotoStr = new List<string>();
        private List<string> ListSmbusIfStr = new List<string>();
        private List<string> ListSmbusGotoStr = new List<string>();
        private SMBUS _smbus = new SMBUS();
        private AdapterConfigInfo _adapter=new AdapterConfigInfo();
        private Device _StartDev = null;
        private FunctionRandomControl funcRandomCtrl;
        private ComboBox funcCellComboBox;
        private DataGridViewCell funcRandomCellEdit;
        private bool bFuncRandomSelect;
        private int funcCellRowIndex;
        private Control _editCtrl;
        private IContainer components;

        private SuperTabControl superTabControl;
        private SuperTabControlPanel tabPanelProtect;
        private SuperTabItem tabItemProtect;
        private SuperTabControlPanel tabPanelStepValue;
        private SuperTabItem tabItemStepValue;
        private DataGridViewNF dataGridViewStepValue;
        private DataGridViewNF dataGridViewProtect;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem ToolStripMenuItemApplyToAllStep;
        private ToolStripMenuItem ToolStripMenuItemApplyToAllChgStep;
        private ToolStripMenuItem ToolStripMenuItemApplyToAllDChgStep;
        private ToolStripMenuItem ToolStripMenuItemApplyToAllSameStep;
        private ToolStripMenuItem ToolStripMenuItemDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem ToolStripMenuItemDel;
        private SuperTabControlPanel tabPanelIf;
        private DataGridViewNF dataGridViewIf;
        private SuperTabItem tabItemIf;
        private ToolStripMenuItem ToolStripMenuItemDeleteAllPrt;
        private ToolStripMenuItem ToolStripMenuItemDeleteAllIf;
        private SuperTabItem superTabItem3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private SuperTabControlPanel tabPanelAtlPrt;
        private SuperTabItem tabItemAtlPrt;
        private PanelEx panelAtlPrt;
        private PanelEx panelEx1;
        private ButtonSub btnApplyTo;
        private ButtonItem btnApplyToSameStep;
        private ButtonItem btnApplyToChgStep;
        private ButtonItem btnApplyToAllStep;
        private ButtonItem btnApplyToDChgStep;
        private ButtonItem btnDelete;
        private ButtonItem btnDeleteAll;
        private DataGridViewTextBoxColumn colIfFunc;
        private DataGridViewComboBoxColumn colIfValueType;
        private DataGridViewComboBoxColumn colIfOperator;
        private DataGridViewTextBoxColumn colIfCompareValue;
        private DataGridViewComboBoxExColumn colIfGoto;
        private DataGridViewTextBoxColumn colIfFill;
        private DataGridViewComboBoxColumn colStepValueType;
        private DataGridViewTextBoxColumn colStepValue;
        private ToolStripMenuItem MenuItemToDesignatedStep;
        private ButtonItem btnApplyToDesignatedStep;
        private SuperTabControlPanel superTabControlPanelDBC;
        private PanelEx panelDBC;
        private SuperTabItem superTabItemDBC;
        private DataGridViewNF dataGridViewOtherDBC;
        private ToolStripMenuItem ToolStripMenuItemDeleteAllDBC;
        private SuperTabControlPanel superTabControlPanelSMBUS;
        private SuperTabItem superTabItemSMBUS;
        private DataGridViewNF dataGridViewSmbus;
        private ToolStripMenuItem ToolStripMenuItemDeleteAllSmbus;
        private DataGridViewComboBoxColumn colPrtType;
        private DataGridViewLimitTextBoxColumn colPrtValue1;
        private DataGridViewLimitTextBoxColumn colPrtValue2;
        private DataGridViewLimitTextBoxColumn colPrtValue3;
        private ToolStripMenuItem ToolStripMenuItemDeleteAllThisPrt;
        private DataGridViewComboBoxColumn colDBCSignal;
        private DataGridViewComboBoxColumn colDBCOperator;
        private DataGridViewLimitTextBoxColumn colDBCCompareValue;
        private DataGridViewComboBoxExColumn colDBCGoto;
        private DataGridViewTextBoxColumn colDBCComment;
        private DataGridViewComboBoxColumn colName;
        private DataGridViewComboBoxColumn colSmbusOperator;
        private DataGridViewLimitTextBoxColumn colSmbusCompareValue;
        private DataGridViewComboBoxExColumn colSmbusGoto;
        private DataGridViewTextBoxColumn colComment;

        /// <summary>
        /// MenuMsg events are meant to carry a MenuEvent describing the grid; DeleteAllThisPrt gets
        /// one from GetMenuEvent before the selected rows are removed.
        /// </summary>
        public event MenuMsg DeleteAllThisPrt;    
        public event MenuMsg ApplyPrtToAllStep;
        public event MenuMsg ApplyPrtToAllChgStep;
        public event MenuMsg ApplyPrtToAllDChgStep;
        public event MenuMsg ApplyPrtToSameStepType;
        public event MenuMsg ApplyPrtToDesignatedStep;
        /// <summary>
        /// Raised with empty EventArgs after the user confirms and before the protection grid is
        /// cleared, so the owner acts on the other steps first.
        /// </summary>
        public event EventHandler DeleteAllPrt;    
        public event MenuMsg ApplyIfToAllStep;
        public event MenuMsg ApplyIfToAllChgStep;
        public event MenuMsg ApplyIfToAllDChgStep;
        public event MenuMsg ApplyIfToSameStepType;
        public event MenuMsg ApplyIfToDesignatedStep;
        public event EventHandler DeleteAllIf;  
        public event MenuMsg ApplyAtlToAllStep;
        public event MenuMsg ApplyAtlToAllChgStep;
        public event MenuMsg ApplyAtlToAllDChgStep;
        public event MenuMsg ApplyAtlToSameStepType;
        public event MenuMsg ApplyAtlToDesignatedStep;
        public event EventHandler DeleteAllAtlPrt;
        public event MenuMsg ApplyDBCToAllStep;
        public event MenuMsg ApplyDBCToAllChgStep;
        public event MenuMsg ApplyDBCToAllDChgStep;
        public event MenuMsg ApplyDBCToSameStepType;
        public event MenuMsg ApplyDBCToDesignatedStep;
        public event EventHandler DeleteAllDBC;
        public event MenuMsg ApplySmbusToAllStep;
        public event MenuMsg ApplySmbusToAllChgStep;
        public event MenuMsg ApplySmbusToAllDChgStep;
        public event MenuMsg ApplySmbusToSameStepType;
        public event MenuMsg ApplySmbusToDesignatedStep;
        public event EventHandler DeleteAllSmbus;

        /// <summary>
        /// These properties are plain field wrappers. Set them before the form is shown, because
        /// Load reads StepType, SysConfig, EnableEdit and the other values only once.
        /// </summary>
        public bool IsBuildTest
        {
            get { return _isBuildTest; }
            set { _isBuildTest = value; }
        }
        public DevType.type DevTypee
        {
            get { return _devType; }
            set { _devType = value; }
        }
        public Channel CurrChl
        {
            get { return _currChl; }
            set { _currChl = value; }
        }
        public int StepID
        {
            get { return _stepID; }
            set { _stepID = value; }
        }
        public StepType.type StepType
        {
            get { return _stepType; }
            set { _stepType = value; }
        }
        public List<float> ListStepRange
        {
            get { return _listStepRange; }
            set { _listStepRange = value; }
        }
        public SysConfigParam SysConfig
        {
            get { return _sysConfig; }
            set { _sysConfig = value; }
        }
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }
        /// <summary>
        /// Returns the same OtherValue instance that was given to the constructor, so the caller
        /// can read the edits after OK.
        /// </summary>
        public OtherValue OtherValueParam
        {
            get { return _otherValue; }
        }
        public bool HaveAux
        {
            get { return _haveAux; }
            set { _haveAux = value; }
        }
        public float CurrRange
        {
            get { return _currRange; }
            set { _currRange = value; }
        }
        public int VoltRange
        {
            get { return _voltRange; }
            set { _voltRange = value; }
        }
        public int AuxVoltRange
        {
            get { return _auxVoltRange; }
            set { _auxVoltRange = value; }
        }
        public int AuxTempRange
        {
            get { return _auxTempRange; }
            set { _auxTempRange = value; }
        }
        public List<DBC> ListDbc
        {
            get { return _listDbc; }
            set { _listDbc = value; }
        }
        public Grouping CusVarGroup
        {
            get { return _cusVarGroup; }
            set { _cusVarGroup = value; }
        }

        public SMBUS Smbus
        {
            get { return _smbus; }
            set { _smbus = value; }
        }
        public AdapterConfigInfo Adapter
        {
            get { return _adapter; }
            set { _adapter = value; }
        }

        public Device StartDev
        {
            get { return _StartDev; }
            set { _StartDev = value; }
        }

        /// <summary>
        /// Only the controls and their texts are prepared here; no grid is filled until Load. The
        /// DBC and SMBUS tabs are made visible here, but InitVisible may still remove them when the
        /// form loads.
        /// </summary>
        public StepOtherView(OtherValue otherValue)
        {
            InitializeComponent();
            this.Icon = ProgramImage.Icon;
            RefreshLanguage();
            superTabItemDBC.Visible = true;
            superTabItemSMBUS.Visible = true;
            _otherValue = otherValue;
        }

        /// <summary>
        /// Applies localized texts to the window, tabs, columns, buttons and menu items. The text
        /// set here for btnApplyTo is later replaced by InitApplyMenu with the text of its first
        /// visible sub-item.
        /// </summary>
        private void RefreshLanguage()
        {
            this.Text = Resource.other;
            tabItemStepValue.Text = Resource.stepValue;
            tabItemProtect.Text = Resource.prtAndRecord;
            tabItemIf.Text = Resource.If;
            tabItemAtlPrt.Text = Resource.highPrt;
            colStepValueType.HeaderText = Resource.param;
            colStepValue.HeaderText = Resource.value;
            colPrtType.HeaderText = Resource.param;
            colPrtValue1.HeaderText = Resource.value;
            colPrtValue2.HeaderText = Resource.value;
            colPrtValue3.HeaderText = Resource.value;
            colIfValueType.HeaderText = Resource.param;
            colIfFunc.HeaderText = Resource.func;
            colIfCompareValue.HeaderText = Resource.ComparisonValue;
            colIfOperator.HeaderText = Resource.ComparisonOperators;
            btnApplyTo.Text = Resource.applyToAllStep;
            btnApplyToAllStep.Text = Resource.applyToAllStep;
            btnApplyToChgStep.Text = Resource.applyToAllChgStep;
            btnApplyToDChgStep.Text = Resource.applyToAllDChgStep;
            btnApplyToSameStep.Text = Resource.applyToAllSameStep;
            btnDelete.Text = Resource.deleteCurrStepValue;
            btnDeleteAll.Text = Resource.deleteAllStepValue;
            btnApplyToDesignatedStep.Text = Resource.applyToDesignatedStep;

            ToolStripMenuItemDel.Text = Resource.delete;
            ToolStripMenuItemDelete.Text = Resource.delete;
            ToolStripMenuItemDeleteAllThisPrt.Text = Resource.deleteAllStepThisPrt;
            ToolStripMenuItemDeleteAllPrt.Text = Resource.deleteAllStepPrtAndRecord;
            ToolStripMenuItemDeleteAllIf.Text = Resource.deleteAllStepValue;
            ToolStripMenuItemApplyToAllChgStep.Text = Resource.applyToAllChgStep;
            ToolStripMenuItemApplyToAllDChgStep.Text = Resource.applyToAllDChgStep;
            ToolStripMenuItemApplyToAllSameStep.Text = Resource.applyToAllSameStep;
            ToolStripMenuItemApplyToAllStep.Text = Resource.applyToAllStep;
            MenuItemToDesignatedStep.Text = Resource.applyToDesignatedStep;

            colDBCSignal.HeaderText = Resource.SignalName;
            colDBCOperator.HeaderText = Resource.ComparisonOperators;
            colDBCCompareValue.HeaderText = Resource.ComparisonValue;
            colDBCComment.HeaderText = Resource.comment;

            colName.HeaderText = Resource.Name;
            colSmbusOperator.HeaderText = Resource.ComparisonOperators;
            colSmbusCompareValue.HeaderText = Resource.ComparisonValue;
            colComment.HeaderText = Resource.comment;

            btnOK.Text = Resource.ok;
            btnCancel.Text = Resource.cancel;
            superTabControl.Text = Resource.If;

            ToolStripMenuItemDeleteAllDBC.Text = Resource.deleteAllStepDBC;
            ToolStripMenuItemDeleteAllSmbus.Text = Resource.deleteAllStepSMBUS;
        }

        /// <summary>
        /// True only while StepOtherView_Load is running; it is set at the start of that method and
        /// cleared at its end.
        /// </summary>
        private bool bLoad = false;
        /// <summary>
        /// Tabs are removed first, then each section's combo boxes are set up before its values are
        /// loaded, and the apply menu is set up last, once every grid is filled.
        /// </summary>
        private void StepOtherView_Load(object sender, EventArgs e)
        {
            bLoad = true;
            InitVisible();
            InitStepValueCombBox();
            InitStepValue();
            InitPrtValueCombBox();
            InitPrtValue();
            InitIfCombBox();
            InitIfValue();
            InitDBCCombBox();
            InitDBCValue();
            InitSmbusComBox();
            InitSmbusValue();
            InitApplyMenu();
            // Opens on the step-value tab if there are step values, otherwise on index 1 if there
            // are protections, otherwise on index 0. These indices are positions in the current
            // tab list, so after InitVisible removes tabs they can point to different pages.
            if (_otherValue.ListStepValue.Count > 0)
            {
                superTabControl.SelectedTabIndex = 0;
            }
            else if (_otherValue.ListStepPrt.Count > 0)
            {
                superTabControl.SelectedTabIndex = 1;
            }
            else
            {
                superTabControl.SelectedTabIndex = 0;
            }

            // The advanced-protection page is built when the configuration allows it and
            // AllowAtlPrt accepts the step type, or in view-only mode when advanced protections
            // already exist. Otherwise the tab is removed.
            if ((_sysConfig.sysSet.AllowAtlPrtInSingleStep && AllowAtlPrt(_stepType)) 
                || (!_enableEdit && _otherValue.GetAtlPrtCount()>0))    // 遍历数据查看 程序界面会增加该页
            {
                InitAtlPrtWnd();
            }
            else
            {
                if (superTabControl.Tabs.Contains(tabItemAtlPrt))
                    superTabControl.Tabs.Remove(tabItemAtlPrt);
            }
            if (!_enableEdit)
            {
                btnApplyTo.Visible = false;
            }
            // PLC start mode removes the advanced-protection, If and step-value tabs after
            // everything above, whatever the earlier checks decided.
            if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.PLC)
            {
                if (superTabControl.Tabs.Contains(tabItemAtlPrt))
                    superTabControl.Tabs.Remove(tabItemAtlPrt);
                if (superTabControl.Tabs.Contains(tabItemIf))
                    superTabControl.Tabs.Remove(tabItemIf);
                if (superTabControl.Tabs.Contains(tabItemStepValue))
                    superTabControl.Tabs.Remove(tabItemStepValue);
            }
            bLoad = false;
        }

        /// <summary>
        /// Removes tabs listed in the configured hide list. DBC and SMBUS are also removed in
        /// RunningMachine start mode. Each removal checks Contains first, so a tab that is already
        /// gone causes no error. Exceptions are logged and not rethrown.
        /// </summary>
        public void InitVisible()  //默认不隐藏
        {
            try
            {
                if (_sysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.StepvalueFunc))
                {
                    if (superTabControl.Tabs.Contains(tabItemStepValue))
                        superTabControl.Tabs.Remove(tabItemStepValue);
                }

                if (_sysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.IfFunc))
                {
                    if (superTabControl.Tabs.Contains(tabItemIf))
                        superTabControl.Tabs.Remove(tabItemIf);
                }

                if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.RunningMachine ||
                    _sysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.DBCFunc))
                {
                    if (superTabControl.Tabs.Contains(superTabItemDBC))
                        superTabControl.Tabs.Remove(superTabItemDBC);
                }

                if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.RunningMachine ||
                    _sysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.SMBUSFunc))
                {
                    if (superTabControl.Tabs.Contains(superTabItemSMBUS))
                        superTabControl.Tabs.Remove(superTabItemSMBUS);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Returns true for the six step types listed and for any type whose enum value is at or
        /// above PLC_CAN_CMD, so this depends on the order of the enum. For example, CCChg returns
        /// true, while an unlisted type below PLC_CAN_CMD returns false.
        /// </summary>
        private bool AllowAtlPrt(StepType.type stepType)
        {
            switch (stepType)
            {
                case Common.StepType.type.CCDChg:
                case Common.StepType.type.CCChg:   
                case Common.StepType.type.CCCVChg:
                case Common.StepType.type.CVChg:
                case Common.StepType.type.Rest:
                case Common.StepType.type.DCR:
                    return true;
                default:
                    if ((int)stepType >= (int)Common.StepType.type.PLC_CAN_CMD)
                    {
                        return true;
                    }
                    return false;
            }
        }

        /// <summary>
        /// Clicking the form background calls dataGridViewLoseFouse to take focus away from the
        /// grids.
        /// </summary>
        private void StepOtherView_Click(object sender, EventArgs e)
        {
            dataGridViewLoseFouse();
        }

        /// <summary>
        /// Sections are read back in a fixed order: step value, protection, If, DBC, SMBUS, then
        /// advanced protection. The first one that returns false stops here and leaves the dialog
        /// open. DialogResult becomes OK only when every section succeeds. In view-only mode the
        /// form closes without setting it, so ShowDialog returns Cancel.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_enableEdit)
            {
                if (!GetStepValue())
                    return;
                if (!GetPrtValue())
                    return;
                if (!GetIfValue())
                    return;
                if (!GetDBCValue())
                    return;
                if (!GetSmbusValue())
                    return;
                // The advanced-protection page is read only if the configuration allows it and the
                // page was actually created during Load.
                if (_sysConfig.sysSet.AllowAtlPrtInSingleStep && _atlPrtWnd != null)
                {
                    // GetPrt fills a fresh StepAtlPrt, and only its Atl part is copied into
                    // _otherValue.
                    StepAtlPrt atlPrt = new StepAtlPrt();
                    if (!_atlPrtWnd.GetPrt(atlPrt))
                        return;
                    _otherValue.AtlPrt = atlPrt.Atl;
                }
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }

            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// One context menu is shared by the protection, If, DBC and SMBUS grids. SourceControl
        /// decides which delete-all item is shown, and any other source, or view-only mode, cancels
        /// the menu.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (!_enableEdit)
            {
                e.Cancel = true;
                return;
            }
            ContextMenuStrip menu = sender as ContextMenuStrip;
            if (menu == null)
            {
                e.Cancel = true;
                return;
            }
            DataGridView dataGridView = menu.SourceControl as DataGridView;
            if (dataGridView == dataGridViewProtect)
            {
                ToolStripMenuItemDeleteAllThisPrt.Visible = true;
                ToolStripMenuItemDeleteAllPrt.Visible = true;
                ToolStripMenuItemDeleteAllIf.Visible = false;
                ToolStripMenuItemDeleteAllDBC.Visible = false;
                ToolStripMenuItemDeleteAllSmbus.Visible = false;
            }
            else if (dataGridView == dataGridViewIf)
            {
                ToolStripMenuItemDeleteAllThisPrt.Visible = false;
                ToolStripMenuItemDeleteAllPrt.Visible = false;
                ToolStripMenuItemDeleteAllIf.Visible = true;
                ToolStripMenuItemDeleteAllDBC.Visible = false;
                ToolStripMenuItemDeleteAllSmbus.Visible = false;
            }
            else if (dataGridView == dataGridViewOtherDBC)
            {
                ToolStripMenuItemDeleteAllThisPrt.Visible = false;
                ToolStripMenuItemDeleteAllPrt.Visible = false;
                ToolStripMenuItemDeleteAllIf.Visible = false;
                ToolStripMenuItemDeleteAllDBC.Visible = true;
                ToolStripMenuItemDeleteAllSmbus.Visible = false;
            }
            else if (dataGridView == dataGridViewSmbus)
            {
                ToolStripMenuItemDeleteAllThisPrt.Visible = false;
                ToolStripMenuItemDeleteAllPrt.Visible = false;
                ToolStripMenuItemDeleteAllIf.Visible = false;
                ToolStripMenuItemDeleteAllDBC.Visible = false;
                ToolStripMenuItemDeleteAllSmbus.Visible = true;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The second context menu is blocked only in view-only mode.
        /// </summary>
        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
            if (!_enableEdit)
                e.Cancel = true;
        }

        /// <summary>
        /// Formats the same-step-type label with the step type's name. Charge steps hide the
        /// discharge entries, discharge steps hide the charge entries, and every other type hides
        /// both. After RefreshApplyButton, btnApplyTo takes the text of its first visible sub-item;
        /// if none is visible, it keeps its earlier text.
        /// </summary>
        private void InitApplyMenu()
        {
            string sMsg = string.Format(Resource1.applyToSameStep, Common.StepType.Text(_stepType));
            ToolStripMenuItemApplyToAllSameStep.Text = sMsg;
            btnApplyToSameStep.Text =sMsg; 
            if (Common.StepType.IsCharge(_stepType))
            {
                ToolStripMenuItemApplyToAllDChgStep.Visible = false;
                btnApplyToDChgStep.Visible = false;
            }
            else if (Common.StepType.IsDisCharge(_stepType))
            {
                ToolStripMenuItemApplyToAllChgStep.Visible = false;
                btnApplyToChgStep.Visible = false;
            }
            else
            {
                ToolStripMenuItemApplyToAllDChgStep.Visible = false;
                ToolStripMenuItemApplyToAllChgStep.Visible = false;
                btnApplyToChgStep.Visible = false;
                btnApplyToDChgStep.Visible = false;
            }
            RefreshApplyButton();
            foreach (ButtonItem item in this.btnApplyTo.SubItems)
            {
                if (item.Visible == true)
                {
                    btnApplyTo.Text = item.Text;
                    break;
                }
            }
        }

        /// <summary>
        /// Deletes the selected rows after confirmation. They are copied into a list first because
        /// removing rows while iterating SelectedRows would change that collection during the loop.
        /// </summary>
        private void ToolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show(Resource.makeSureDelete, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    return;
                // GetMenuDataGridView finds the grid that opened the menu; if it returns null,
                // nothing is deleted.
                DataGridView dataGridView = GetMenuDataGridView(sender);
                if (dataGridView == null)
                    return;

                List<DataGridViewRow> listRow = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    if (row.Index!=dataGridView.RowCount-1)  //最后一行不能删除
                        listRow.Add(row);
                }

                foreach (DataGridViewRow row in listRow)
                {
                    dataGridView.Rows.Remove(row);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("StepOtherView.ToolStripMenuItemDelete_Click:{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// The event argument is built from the grid before any row is removed, so it reflects the
        /// current selection. The event is raised only when the protection tab is selected,
        /// GetMenuEvent returns a value and a handler is attached. The selected rows are then
        /// removed locally, just as in ToolStripMenuItemDelete_Click.
        /// </summary>
        private void ToolStripMenuItemDeleteAllThisPrt_Click(object sender, EventArgs e)
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show(Resource.makesureDelAllStepThisParam, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    return;
                DataGridView dataGridView = GetMenuDataGridView(sender);
                if (dataGridView == null)
                    return;
                MenuEvent e1 = GetMenuEvent(dataGridView, true);
                if (e1 != null && superTabControl.SelectedTab == tabItemProtect && DeleteAllThisPrt != null)
                {
                    this.DeleteAllThisPrt(this, e1);
                }

                // The last row is skipped here as well, and the rows are collected before removal
                // for the same enumeration reason as in the single delete.
                List<DataGridViewRow> listRow = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    if (row.Index != dataGridView.RowCount - 1)  //最后一行不能删除
                        listRow.Add(row);
                }

                foreach (DataGridViewRow row in listRow)
                {
                    dataGridView.Rows.Remove(row);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr("ToolStripMenuItemDeleteAllThisPrt_Click " + ex.ToString());
            }
        }

        /// <summary>
        /// Any exception from the confirm, raise and clear sequence is logged here instead of
        /// reaching the caller.
        /// </summary>
        private void ToolStripMenuItemDeleteAllPrt_Click(object sender, EventArgs e)
        {
            try
            {
                OnDeleteAllPrt();
            }
            catch (Exception ex)
            {
                LogFile.LogErr("ToolStripMenuItemDeleteAllPrt_Click " + ex.ToString());
            }
        }
        /// <summary>
        /// After the user confirms, the owner is told first and then the whole protection grid is
        /// cleared. Answering anything but Yes leaves both unchanged.
        /// </summary>
        private void OnDeleteAllPrt()
        {
            if (System.Windows.Forms.MessageBox.Show(Resource.makesureDelAllStepPrt, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;
            if (null != DeleteAllPrt)
            {
                DeleteAllPrt(this, new EventArgs());
            }
            dataGridViewProtect.Rows.Clear();
        }

        private void ToolStripMenuItemDeleteAllIf_Click(object sender, EventArgs e)
        {
            OnDeleteAllIf();
        }
        /// <summary>
        /// Same sequence as OnDeleteAllPrt, applied to the If grid and the DeleteAllIf event.
        /// </summary>
        private void OnDeleteAllIf()
        {
            if (System.Windows.Forms.MessageBox.Show(Resource.makesureDelAllStepIf, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;
            if (null != DeleteAllIf)
            {
                DeleteAllIf(this, new EventArgs());
            }
            dataGridViewIf.Rows.Clear();
        }

        private void ToolStripMenuItemDeleteAllDBC_Click(object sender, EventArgs e)
        {
            OnDeleteAll(dataGridViewOtherDBC, DeleteAllDBC, Resource.makesureDelAllStepDbc);
        }
        /// <summary>
        /// Shared confirm, raise and clear routine. sender is the grid to empty; if it is not a
        /// DataGridView, only the event is raised. A null event still lets the local grid be
        /// cleared.
        /// </summary>
        private void OnDeleteAll(object sender, EventHandler deleteAll, string strAsk)
        {
            if (System.Windows.Forms.MessageBox.Show(strAsk, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;
            if (null != deleteAll)
            {
                deleteAll(this, new EventArgs());
            }
            DataGridView dataGridView = sender as DataGridView;
            if (dataGridView != null) dataGridView.Rows.Clear();
        }
        /// <summary>
        /// Uses the shared routine with the SMBUS grid, event and prompt, in the same way as the
        /// DBC handler above.
        /// </summary>
        private void ToolStripMenuItemDeleteAllSmbus_Click(object sender, EventArgs e)
        {
            OnDeleteAll(dataGridViewSmbus, DeleteAllSmbus, Resource.makesureDelAllStepSmbus);
        }

    }
}
