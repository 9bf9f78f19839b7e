/*
 * Hosts an editor for CAN database content. A virtual-mode grid draws each row from
 * DBCView.listDBCViewInfo, a flat list of signal rows, while DBCView.dbcData holds the message and
 * signal objects that are saved or sent. Grid pushes, context-menu actions and the edit dialog
 * write to both structures, then raise isDbcChanged and isDbcFileChanged and refresh the title,
 * which also tells a hosting NetCommWnd whether saving is possible. The constructor loads the
 * data, fills the top panel and picks the per-mode hidden columns before the Load handler builds
 * the header menu. Saving serializes dbcData together with the top-panel settings, while
 * btnOk_Click copies only the selected signals into SendDBCinfo and validates them.
 */
using Common;
using CommonCtrl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static Common.DbcView;

namespace Steps
{
    /// <summary>
    /// DBC编辑界面
    /// </summary>
    public partial class CanDbcEdit : Form
    {
        #region 字段和属性

        /// <summary>
        /// The mode changes behaviour across the form. SendMode and CtrlCanData get a context menu
        /// without edit, add, delete or custom-variable items. RedisplayMode makes the grid
        /// read-only, suppresses the context menu and turns Save into Save As. CtrlCanData also
        /// skips restoring selections from the passed DBC and caps sent messages at 10. Only
        /// EditMode and SendMode load from DBCFilePath, and only when that file exists.
        /// </summary>
        public enum ShowMode
        {
            EditMode = 0,               //DBC编辑模式
            SendMode = 1,               //DBC发送模式
            RedisplayMode = 2,          //DBC信号重显示模式
            CtrlCanData = 3,            //操控器数据DBC编辑模式
        }

        /// <summary>
        /// DBC信息是否改变
        /// </summary>
        private bool _isDbcChanged = false;
        /// <summary>
        /// Raised by edits and also by selection changes from the context menu, which leave
        /// isDbcFileChanged alone. Nothing in this class sets it back to false, so once raised it
        /// stays true for the life of the form.
        /// </summary>
        public bool isDbcChanged
        {
            get
            {
                return _isDbcChanged;
            }

            set
            {
                _isDbcChanged = value;
            }
        }

        /// <summary>
        /// 检查整个DBC，是否整个DBC修改过(且未保存)
        /// </summary>
        private bool _isDbcFileChanged = false;
        /// <summary>
        /// Drives the '*' in the title and the save prompt in CheckDBCSave. It is cleared after a
        /// successful save and at the end of New and Open, after the path text change there has
        /// already raised it.
        /// </summary>
        public bool isDbcFileChanged
        {
            get
            {
                return _isDbcFileChanged;
            }

            set
            {
                _isDbcFileChanged = value;
            }
        }

        /// <summary>
        /// DBC文件路径
        /// </summary>
        private string _DBCFilePath = string.Empty;
        public string DBCFilePath
        {
            get
            {
                return _DBCFilePath;
            }

            set
            {
                _DBCFilePath = value;
            }
        }

        /// <summary>
        /// CAN通道(0或1)  or  CAN节点号 
        /// </summary>
        private uint _CanID = 0;
        /// <summary>
        /// Taken from the passed DBC at construction. It is replaced by the file's value when an
        /// opened file has FileVer of 1 or more, and by SendDBCinfo.CanID after btnOk_Click, where
        /// it comes from the CAN interface text box.
        /// </summary>
        public uint CanID
        {
            get { return _CanID; }
            set { _CanID = value; }
        }

        /// <summary>
        /// 本界面编辑后的DBC
        /// </summary>
        private DbcView DBCView = new DbcView();

        /// <summary>
        /// 发送时的DBC
        /// </summary>
        private DBC _SendDBCinfo = null;
        /// <summary>
        /// GetSendDBC rebuilds this from scratch on each btnOk_Click. When a later check in
        /// btnOk_Click fails it still holds the partly checked result, so callers need the return
        /// value to know whether it is usable.
        /// </summary>
        public DBC SendDBCinfo
        {
            get
            {
                return _SendDBCinfo;
            }

            set
            {
                _SendDBCinfo = value;
            }
        }

        /// <summary>
        /// DBC编辑界面展示类型(编辑、发送、信号重显示)
        /// </summary>
        private ShowMode _DBCShowMode;
        public ShowMode DBCShowMode
        {
            get
            {
                return _DBCShowMode;
            }

            set
            {
                _DBCShowMode = value;
            }
        }

        /// <summary>
        /// 隐藏菜单列表
        /// </summary>
        private List<string> _listMenuItemHidden = new List<string>();
        /// <summary>
        /// DBC编辑菜单显示列
        /// </summary>
        private List<string> listdbcSigEditMenuDisp { get; set; } = new List<string>();
        /// <summary>
        /// Built in the Load handler from _listMenuItemHidden, so the per-mode hidden list and
        /// RefreshEnable's addition must be in place before Load runs. A right-click on the column
        /// headers shows it.
        /// </summary>
        private CommonCtrl.DataGridViewHeadMenu dataGridViewHeadMenu = null;
        /// <summary>
        /// 项目共用配置信息
        /// </summary>
        private SysConfigParam _sysConfig = new SysConfigParam();
        /// <summary>
        /// 当前选择行
        /// </summary>
        private int _CurRowIndex = -1;
        /// <summary>
        /// 当前选择列
        /// </summary>
        private int _CurColIndex = -1;
        /// <summary>
        /// 是否在初始化
        /// </summary>
        private bool _isLoading = true;

        /// <summary>
        /// RefreshEnable applies this to the controls only in the Load handler, so it has to be set
        /// before the form loads. The context menu, delete, select-all, hide and the edit dialogs
        /// also read it each time they run.
        /// </summary>
        private bool _enableEdit = true;

        /// <summary>
        /// 控件可用性
        /// </summary>
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }

        /// <summary>
        /// 隐藏行
        /// </summary>
        private bool _bHiddenRow = false;

        /// <summary>
        /// 是否编译测试
        /// </summary>
        private bool _isBuildTest = false;

        /// <summary>
        /// 是否编译测试
        /// </summary>
        public bool IsBuildTest
        {
            get { return _isBuildTest; }
            set { _isBuildTest = value; }
        }

        /// <summary>
        /// 临时的分组信息，防止分组第一次编辑时，报文选择没有选择完全
        /// </summary>
        private Grouping GroupsEdit = new Grouping();

        /// <summary>
        /// 是CANFD
        /// </summary>
        public bool IsCanFD { get; set; }

        /// <summary>
        /// At most one find window exists at a time. OnFindWnd reuses it, and its FormClosed
        /// handler sets this back to null so the next Find opens a fresh one.
        /// </summary>
        FindWnd findWnd;
        #endregion 字段和属性

        #region 初始化界面


        /// <summary>
        /// The order matters. The fields used by Init and RefreshLanguage are set before
        /// InitializeComponent creates the controls, Init then fills the grid and top panel, and
        /// _isLoading is cleared last so the text and check changes made while filling controls do
        /// not mark the DBC as changed. CusVarGroup is kept by reference as GroupsEdit and feeds
        /// the custom-variable submenu.
        /// </summary>
        public CanDbcEdit(SysConfigParam sysConfig, DBC DBCinfo, ShowMode Showmode, Grouping CusVarGroup, bool isBuildTest)
        {
            _isLoading = true;
            _sysConfig = sysConfig;
            _isBuildTest = isBuildTest;
            DBCFilePath = DBCinfo.DBCFilePath;
            DBCShowMode = Showmode;
            CanID = DBCinfo.CanID;
            IsCanFD = DBCinfo.IsCanFD();
            GroupsEdit = CusVarGroup;
            InitializeComponent();
            RefreshLanguage();

            Init(DBCinfo);

            InitSigMenuItemCusVar();

            DisplayManage();

            _isLoading = false;

        }

        /// <summary>
        /// Builds the view list in one of two ways. In EditMode or SendMode with an existing file,
        /// the list is loaded from DBCFilePath and DBCinfo is used afterwards only to mark which
        /// signals are selected. Otherwise the rows come straight from DBCinfo, which also becomes
        /// dbcData. Any exception is logged and the remaining steps are skipped, which can leave
        /// the grid partly filled.
        /// </summary>
        public void Init(DBC DBCinfo)
        {
            try
            {
                if (DBCShowMode == ShowMode.EditMode || DBCShowMode == ShowMode.SendMode)
                {
                    if (System.IO.File.Exists(DBCFilePath))
                    {
                        DBCView.LoadViewInfo(DBCFilePath);
                    }
                    else
                    {
                        DBCView.listDBCViewInfo = DBCView.GetAllDBCViewInfo(DBCinfo);
                        DBCView.dbcData = DBCinfo;
                    }
                }
                else
                {
                    DBCView.listDBCViewInfo = DBCView.GetAllDBCViewInfo(DBCinfo);
                    DBCView.dbcData = DBCinfo;
                }

                InitComboBox();

                RefreshNetworkCtr(DBCinfo);

                //通知DataGridView有新的行数
                RefreshRowCount();
                //DBC摘要表中选择的DBC变成选择状态
                InitSelectDBC(DBCinfo);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 部分界面内容初始化
        /// </summary>
        public void InitComboBox()
        {
            try
            {
                //读写
                colReadWrite.Items.Clear();
                // The combo cells hold the enum names as strings, so the value pushed to
                // SetReadWrite is one of these three names.
                DBC.ReadWrite[] enumReadWrite = { DBC.ReadWrite.Read, DBC.ReadWrite.Write, DBC.ReadWrite.ReadWrite };
                foreach (object p in enumReadWrite)
                {
                    colReadWrite.Items.Add(p.ToString());
                }

                //设备类型
                comboBoxCommBoxType.Items.Clear();
                // RefreshNetworkCtr uses the stored CommBoxType as an index into this list, and
                // RefreshCommBoxType treats index 0 as the plain CAN box. This order therefore has
                // to match the numbering written back on save and send.
                comboBoxCommBoxType.Items.Add(Common.Resource.Resource.CanCommBox);
                comboBoxCommBoxType.Items.Add(Common.Resource.Resource.CanFDCommBox);

                //波特率
                comboBoxBaud.Items.Clear();
                // Only the defaults are listed. The combo keeps its default editable style, so a
                // saved CommBaud outside the list still shows as typed text.
                foreach (var item in Common.InterfaceParam.CanDefaultBaud)
                {
                    comboBoxBaud.Items.Add(item.ToString());
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }

        }

        /// <summary>
        /// 布局显示设置
        /// </summary>
        private void InitSelectDBC(DBC DBCSelect)
        {
            // Marks as selected every view row that matches a signal of DBCSelect. It copies that
            // signal's custom variables, value, raw value, step, cycle and read/write into the row
            // and into dbcData. Signals with no matching row are ignored. In CtrlCanData the
            // method returns before any matching, so no row is preselected in that mode.
            try
            {
                if (DBCSelect == null)
                {
                    Common.LogFile.LogHit(string.Format("DBCSelect == null"));
                    return;
                }

                if (_DBCShowMode == ShowMode.CtrlCanData)
                {
                    return;
                }

                foreach (Common.DBCMessage item in DBCSelect.messages)
                {
                    foreach (Common.DBCSignal sig in item.vSignals)
                    {
                        // A row matches on message name, signal name and the start bit compared as
                        // text. For example, a signal at start bit 8 in message M1 matches only
                        // the M1 row with that signal name whose StartBit string is "8".
                        int index = DBCView.listDBCViewInfo.FindIndex(t => t.MessageList.Equals(item.Name) && t.SignalName.Equals(sig.strName) && t.StartBit.Equals(sig.iStartBit.ToString()));
                        if (-1 != index)
                        {
                            DBCView.listDBCViewInfo[index].Select = true;
                            DBCView.listDBCViewInfo[index].strGroup = sig.GetCustomVarStr();
                            DBCView.listDBCViewInfo[index].strValue = sig.GetValue();
                            DBCView.listDBCViewInfo[index].RawValue = sig.GetRawValue();
                            DBCView.listDBCViewInfo[index].StepLength = sig.StepLength.ToString();
                            DBCView.listDBCViewInfo[index].CycleTime = sig.CycleTime.ToString();
                            DBCView.listDBCViewInfo[index].ReadWrite = sig.ReadWrite.ToString();

                            // Hands dbcData a clone of the caller's signal rather than the
                            // instance itself, together with the freshly updated row.
                            DBCView.dbcData.InitSigFromInfo(DBCView.listDBCViewInfo[index], sig.Clone());
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 显示管理
        /// </summary>
        private void DisplayManage()
        {
            // Each mode method replaces _listMenuItemHidden, while EditMode keeps the empty list.
            // This runs in the constructor, before the Load handler passes the list to the header
            // menu.
            try
            {
                //显示方式管理 
                switch (DBCShowMode)
                {
                    case ShowMode.SendMode:
                        SendModeDisplay();
                        break;
                    case ShowMode.RedisplayMode:
                        RedisplayModeDisplay();
                        break;
                    case ShowMode.CtrlCanData:
                        CtrlCanDataDisplay();
                        break;
                    default:
                        break;
                }

                //USB_CAN设备显示波特率
                if (_sysConfig.sysSet.StartModee == Common.SystemSet.StartMode.USB_CAN || _sysConfig.sysSet.StartModee == Common.SystemSet.StartMode.UDS_CAN)
                {
                    // The baud combo is shown only for the USB_CAN and UDS_CAN start modes. In any
                    // other mode its text is cleared, so save and send store an empty CommBaud.
                    lblCommBaud.Visible = true;
                    comboBoxBaud.Visible = true;
                }
                else
                {
                    lblCommBaud.Visible = false;
                    comboBoxBaud.Visible = false;
                    comboBoxBaud.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("DisplayManage函数异常消息:{0},", ex.ToString()));
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="DBCinfo"></param>
        private void RefreshNetworkCtr(DBC DBCinfo)
        {
            try
            {
                txtBoxLoadFilePath.Text = DBCFilePath;
                limitTextBoxCanID.Text = CanID.ToString();

                // A stored CommBoxType at or beyond the item count leaves the selection as it was.
                // With no selection, SelectedIndex is -1, and RefreshCommBoxType then takes the
                // non-zero branch and enables the CANFD controls.
                if (comboBoxCommBoxType.Items.Count > DBCinfo.CommBoxType)
                {
                    comboBoxCommBoxType.SelectedIndex = DBCinfo.CommBoxType;
                }
                // Both check boxes are set before RefreshCommBoxType runs, and that method can
                // clear them again when the plain CAN box is selected.
                checkBoxCanFD.Checked = IsCanFD;
                checkBoxCanFdAccelerate.Checked = DBCinfo.CanFdAccelerate();
                txtMsgChl.Text = DBCinfo.MsgChl.ToString();
                comboBoxBaud.Text = DBCinfo.CommBaud;
                RefreshCommBoxType();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 发送模式下的界面显示
        /// 文件路径、消息列表、消息ID、信息名称、帧格式、帧类型、字节顺序、数据格式、读写状态、周期、周期步长、
        /// 起始比特、比特宽度、单位、最小值、最大值、注释 、选中（复选框）
        /// </summary>
        private void SendModeDisplay()
        {
            // The column names listed here are passed to DataGridViewHeadMenu as its hidden list
            // in the Load handler. SendMode lists the read/write and custom-variable columns.
            _listMenuItemHidden = new List<string>()
            {
                colReadWrite.Name,
                colGroups.Name,
            };
        }


        /// <summary>
        /// 重显示模式下的界面显示
        /// 文件路径、消息列表、消息ID、信息名称、帧格式、帧类型、变化比例、变化偏移、起始比特、比特宽度、单位、最小值、最大值、注释、
        /// 实际值、读写状态、周期、周期步长、CAN接口、报文通道、波特率
        /// </summary>
        private void RedisplayModeDisplay()
        {
            // Making the whole grid read-only blocks in-place edits of the value, step, cycle,
            // read/write and check cells in this mode. Double-clicks still reach the
            // custom-variable dialog, which opens view-only here.
            dataGridViewDBCEditShow.ReadOnly = true;
            _listMenuItemHidden = new List<string>()
            {
                colCheck.Name,
            };
        }

        /// <summary>
        /// 操控器数据默认界面展示
        /// 消息ID、信息名称、软件内部变量、单位、最小值、最大值、注释、帧类型、帧格式、变化比例、变化偏移、起始比特、比特宽度、字节顺序、报文通道
        /// </summary>
        private void CtrlCanDataDisplay()
        {
            // Control-data mode lists the cycle, step, read/write and custom-variable columns.
            // RefreshEnable can add the check column later when editing is disabled.
            _listMenuItemHidden = new List<string>()
            {
                colCycle.Name,
                colStep.Name,
                colReadWrite.Name,
                colGroups.Name,
            };

            // The file path cannot be changed in this mode, because the browse button is hidden
            // and the path box stays read-only.
            buttonLoadFile.Visible = false;
            txtBoxLoadFilePath.ReadOnly = true;
        }

        private void RefreshLanguage()
        {
            // During construction the form has no parent yet, so RefreshTitle only sets Text here.
            // The host is told on later title refreshes.
            RefreshTitle();

            labelDBCFolder.Text = Common.Resource.Resource.directory;
            toolTip1.SetToolTip(labelDBCFolder, Common.Resource.Resource.directory);
            lbltxtCanID.Text = Common.Resource.Resource.CanID;
            toolTip1.SetToolTip(lbltxtCanID, Common.Resource.Resource.CanID);

            colIndex.HeaderText = Common.Resource.Resource.index;
            colCheck.HeaderText = Common.Resource.Resource.select;
            colMessageList.HeaderText = Common.Resource.Resource.MessageList;
            colInformationName.HeaderText = Common.Resource.Resource.SignalName;
            colUnit.HeaderText = Common.Resource.Resource.unit;
            colChangeRatio.HeaderText = Common.Resource.Resource.ChangeRatio;
            colChangeOffset.HeaderText = Common.Resource.Resource.ChangeOffset;
            colStartBit.HeaderText = Common.Resource.Resource.StartBit;
            colBitWidth.HeaderText = Common.Resource.Resource.BitWidth;
            // The header texts set here also become the keys that GetTextInde hands to the find
            // window. The three searchable columns therefore need distinct headers.
            colRawValue.HeaderText = string.Format("{0}(Hex)", Common.Resource.Resource.RawValue);
            colValue.HeaderText = Common.Resource.Resource.ActualValue;
            colMin.HeaderText = Common.Resource.Resource.minValue;
            colMax.HeaderText = Common.Resource.Resource.maxValue;
            colSigned.HeaderText = Common.Resource.Resource.Signed;
            colOrder.HeaderText = Common.Resource.Resource.Order;
            colCommen.HeaderText = Common.Resource.Resource.comment;
            colReadWrite.HeaderText = Common.Resource.Resource.ReadWrite;
            colStep.HeaderText = Common.Resource.Resource.StepLength;
            colCycle.HeaderText = string.Format("{0}(ms)", Common.Resource.Resource.CycleTime);
            colMsgID.HeaderText = Common.Resource.Resource.message + " ID(Hex)";
            colFrameType.HeaderText = Common.Resource.Resource.FrameType;
            colFrameFormat.HeaderText = Common.Resource.Resource.FrameFormat;
            toolStripMenuItemNew.Text = Common.Resource.Resource.add;

            colGroups.HeaderText = Common.Resource.Resource.CustomVar;
            colMultiplexorValue.HeaderText = Common.Resource.Resource.MultiplexorValue;
            colCtrlType.HeaderText = Common.Resource.Resource.CtrolSignalType;
            colDataFormat.HeaderText = Common.Resource.Resource.DataFormat;

            MenuItemSelect.Text = Common.Resource.Resource.select;
            MenuItemCancel.Text = Common.Resource.Resource.cancel;
            MenuItemDel.Text = Common.Resource.Resource.delete;
            MenuItemSelectAll.Text = Common.Resource.Resource.selectAll;
            MenuItemInvertSelect.Text = Common.Resource.Resource.InverseSelection;
            toolStripMenuItemEdit.Text = Common.Resource.Resource.Edit;
            MenuItemHidden.Text = Common.Resource.Resource.hide;
            MenuItemDisplay.Text = Common.Resource.Resource.display;
            MenuItemFind.Text = Common.Resource.Resource.find;
            MenuItemSetCusVar.Text = Common.Resource.Resource.SetCusVar;
            MenuItemDelCusVar.Text = Common.Resource.Resource.DelCusVar;

            lblCommBaud.Text = Common.Resource.Resource.BaudRate;
            lblCommBoxType.Text = Common.Resource.Resource.CommBoxType;
            toolTip1.SetToolTip(lblCommBoxType, Common.Resource.Resource.CommBoxType);
            lblMsgChl.Text = Common.Resource.Resource.MsgChl;
            toolTip1.SetToolTip(lblMsgChl, Common.Resource.Resource.MsgChl);
            checkBoxCanFdAccelerate.Text = Common.Resource.Resource.CanFDAccelerate;
            toolTip1.SetToolTip(checkBoxCanFdAccelerate, Common.Resource.Resource.CanFDAccelerate);
        }

        private void InitSigMenuItemCusVar()
        {
            try
            {
                // Cleared first so the submenu can be rebuilt after GroupsEdit changes without
                // leaving stale items.
                MenuItemSetCusVar.DropDownItems.Clear();
                int i = 1;
                foreach (CustomVar item in GroupsEdit.ListCusGroup)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem();
                    // The part of Name after the first underscore carries the group's CusType.
                    // MenuItemCusVarSub_Click reads that part back and matches the group by the
                    // item's Text.
                    menuItem.Name = string.Format("MenuItemCusVar{0}_{1}", i + 1, item.CusType);
                    menuItem.Text = item.Name;
                    menuItem.Click += MenuItemCusVarSub_Click;
                    MenuItemSetCusVar.DropDownItems.Add(menuItem);
                    i++;
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        #endregion 初始化界面

        #region 界面事件

        private void DBCEdit_Load(object sender, EventArgs e)
        {
            // RefreshEnable must run before InitDBCEditHeadMenu. In read-only CtrlCanData mode it
            // adds the check column to _listMenuItemHidden, and the header menu reads that list
            // when it is built.
            RefreshEnable();
            InitDBCEditHeadMenu();
        }

        private void InitDBCEditHeadMenu()
        {
            // The shown-column list is read from the stored settings under "DbcEditMenuDisplay",
            // and a null result becomes an empty list. The same list instance goes to the header
            // menu and is written back under the same key when the form closes.
            listdbcSigEditMenuDisp = Common.BTSAuto.ReadJsonObjectStr<List<string>>("DbcEditMenuDisplay", new List<string>());
            if (listdbcSigEditMenuDisp == null)
            {
                listdbcSigEditMenuDisp = new List<string>();
            }
            // These four columns are passed to the header menu as the fixed set: index, message
            // list, message ID and signal name.
            List<string> fixedColList = new List<string>() { colIndex.Name, colMessageList.Name, colMsgID.Name, colInformationName.Name };
            //菜单内容初始化
            dataGridViewHeadMenu = new DataGridViewHeadMenu(dataGridViewDBCEditShow, listdbcSigEditMenuDisp, fixedColList, _listMenuItemHidden);
        }

        private void RefreshEnable()
        {
            // Does nothing while editing is enabled. Otherwise it makes the grid read-only and
            // disables every top-panel control except labels. Later enable calls in
            // RefreshCommBoxType and RefreshCanFD pass _enableEdit, so they keep those controls
            // disabled.
            try
            {
                //只读的禁用
                if (!_enableEdit)
                {
                    dataGridViewDBCEditShow.ReadOnly = true;

                    foreach (Control ctrl in panelTop.Controls)
                    {
                        if (ctrl is Label)
                        {
                            continue;
                        }

                        ctrl.Enabled = false;
                    }

                    //操控器数据模式下，只读时确保隐藏选择列
                    if (DBCShowMode == ShowMode.CtrlCanData)
                    {
                        if (!_listMenuItemHidden.Contains(colCheck.Name))
                        {
                            _listMenuItemHidden.Add(colCheck.Name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        public void DBCEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CheckDBCSave returns false only when the user chose to save and the save failed or
            // its dialog was cancelled. Closing is then stopped.
            if (!CheckDBCSave())
            {
                e.Cancel = true;
            }
        }

        public void DBCEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.BTSAuto.WriteJsonObjectStr("DbcEditMenuDisplay", listdbcSigEditMenuDisp);
            // Closes the find window with the editor so it does not outlive the grid it searches.
            CloseFindWnd();
        }

        public void CloseFindWnd()
        {
            if (findWnd != null)
            {
                findWnd.Close();
            }
        }

        /// <summary>
        /// 通知DataGridView有新的行数
        /// </summary>
        public void RefreshRowCount()
        {
            try
            {
                // Dropping to 0 first makes the virtual grid discard every existing row. All cells
                // are then requested again through CellValueNeeded even when the count is
                // unchanged, for example after an edit that keeps the same number of rows.
                dataGridViewDBCEditShow.RowCount = 0;
                dataGridViewDBCEditShow.RowCount = DBCView.listDBCViewInfo.Count;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 修改标题
        /// </summary>
        private void RefreshTitle()
        {
            // The title is the editor caption, two spaces, the path, and a trailing '*' while
            // isDbcFileChanged is set, for example "<caption>  a.dbc*". When this form sits in a
            // NetCommItem hosted by a NetCommWnd, the same title and IsEnableSave are raised
            // through RefreshNetCommItem so the host can update.
            try
            {
                string title = string.Empty;
                title = $"{Common.Resource.Resource.dbcEditor} ";
                if (isDbcFileChanged)
                {
                    title = title + " " + DBCFilePath + "*";
                }
                else
                {
                    title = title + " " + DBCFilePath;
                }
                Text = title;

                if (this.ParentForm != null && this.ParentForm is NetCommItem)
                {
                    NetCommItem Parent = this.ParentForm as NetCommItem;
                    if (Parent.ParentForm != null && Parent.ParentForm is NetCommWnd)
                    {
                        CommItemEvent Ce = new CommItemEvent();
                        Ce.Title = title;
                        Ce.IsEnableSave = IsEnableSave;
                        (Parent.ParentForm as NetCommWnd).RefreshNetCommItem?.Invoke(this, Ce);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Shared by the path, CAN interface, message channel and baud inputs. Changes made while
        /// _isLoading is true, that is during construction, do not count as edits.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                isDbcFileChanged = true;
                isDbcChanged = true;
                RefreshTitle();
            }

        }

        private void checkBoxCanFD_CheckedChanged(object sender, EventArgs e)
        {
            // IsCanFD follows the check box only outside loading. RefreshCanFD runs in both cases
            // so the dependent controls always match the box.
            if (!_isLoading)
            {
                isDbcFileChanged = true;
                isDbcChanged = true;
                RefreshTitle();
                IsCanFD = checkBoxCanFD.Checked;
            }

            RefreshCanFD();
        }

        private void RefreshCanFD()
        {
            try
            {
                // The accelerate option only applies with CANFD checked, and unchecking CANFD
                // disables and clears it. The enable calls pass _enableEdit, so read-only forms
                // stay disabled.
                if (checkBoxCanFD.Checked)
                {
                    checkBoxCanFdAccelerate.Enabled = _enableEdit;
                    txtMsgChl.Enabled = _enableEdit;
                }
                else
                {
                    checkBoxCanFdAccelerate.Enabled = false;
                    checkBoxCanFdAccelerate.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void comboBoxCommBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                isDbcFileChanged = true;
                isDbcChanged = true;
                RefreshTitle();
            }

            RefreshCommBoxType();
        }

        private void RefreshCommBoxType()
        {
            try
            {
                // Index 0 is the plain CAN box: CANFD is forced off and the message channel is
                // disabled. Any other index, including -1 when nothing is selected, enables both,
                // subject to _enableEdit.
                if (comboBoxCommBoxType.SelectedIndex == 0)
                {
                    toolTip1.SetToolTip(comboBoxCommBoxType, Common.Resource.Resource.UsrZlgCAN);
                    checkBoxCanFD.Enabled = false;
                    // Unchecking a checked box raises checkBoxCanFD_CheckedChanged, which also
                    // marks the DBC changed when not loading.
                    checkBoxCanFD.Checked = false;
                    txtMsgChl.Enabled = false;
                    // A channel of "0" is kept and any other text is cleared. For example, "3"
                    // becomes empty, which later parses to 0 in btnOk_Click and OnDBCSave.
                    if (!txtMsgChl.Text.Equals("0"))
                    {
                        txtMsgChl.Text = string.Empty;
                    }
                }
                else
                {
                    toolTip1.SetToolTip(comboBoxCommBoxType, Common.Resource.Resource.ZlgBramedorCANFD);
                    checkBoxCanFD.Enabled = _enableEdit;
                    txtMsgChl.Enabled = _enableEdit;
                }

                RefreshCanFD();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        #endregion 界面事件


        #region DataGridView界面展示

        private void dataGridViewDBCEditShow_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // In virtual mode the grid asks for every displayed cell here. Rows past the view list
            // and columns whose index lies past the end of DbcView.Default get no value.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 ||
                e.RowIndex >= DBCView.listDBCViewInfo.Count ||
                e.ColumnIndex >= DbcView.Default.Count())
            {
                return;
            }

            DbcView.Info DBCViewInfo = DBCView.listDBCViewInfo[e.RowIndex];
            // The column position maps to a field through DbcView.Default, so adding or reordering
            // grid columns needs the same change there.
            DbcView.Type type = DbcView.Default[e.ColumnIndex];
            switch (type)
            {
                case DbcView.Type.Index:
                    OnIndex(e);
                    break;
                case DbcView.Type.Select:
                    OnCheck(DBCViewInfo, e);
                    break;
                default:
                    // Every other field is formatted by DbcView.GetValue from the row's Info, so
                    // display text for those columns comes from that method.
                    e.Value = DbcView.GetValue(type, DBCViewInfo);
                    break;
            }
        }

        private void dataGridViewDBCEditShow_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= DBCView.listDBCViewInfo.Count)
            {
                return;
            }
            // Only the actual-value column gets a tooltip. It is computed on the first hover and
            // kept in the cell. If GetValueRange yields an empty string, the cell stays blank and
            // is tried again on the next hover.
            if (e.ColumnIndex == colValue.Index)
            {
                var dataGridView = (sender as DataGridView);
                if (dataGridView == null)
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText))
                {
                    var DBCViewInfo = DBCView.listDBCViewInfo[e.RowIndex];
                    dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = GetValueRange(DBCViewInfo);
                }
            }
        }

        private void dataGridViewDBCEditShow_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Only five field types are written back: selection, value, step, cycle and
                // read/write. Pushes for other columns are dropped, so a column made editable in
                // the designer also needs a case here.
                if (e.RowIndex < 0 || e.ColumnIndex < 0 ||
                    e.RowIndex >= DBCView.listDBCViewInfo.Count ||
                    e.ColumnIndex >= DbcView.Default.Count())
                {
                    return;
                }

                DbcView.Info DBCViewInfo = DBCView.listDBCViewInfo[e.RowIndex];
                DbcView.Type type = DbcView.Default[e.ColumnIndex];
                switch (type)
                {
                    case DbcView.Type.Select:
                        SetCheck(DBCViewInfo, e);
                        break;
                    case DbcView.Type.Value:
                        SetValue(DBCViewInfo, e);
                        break;
                    case DbcView.Type.StepLength:
                        SetStepLength(DBCViewInfo, e);
                        break;
                    case DbcView.Type.CycleTime:
                        SetCycleTime(DBCViewInfo, e);
                        break;
                    case DbcView.Type.ReadWrite:
                        SetReadWrite(DBCViewInfo, e);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("dataGridViewDBCEditShow_CellValuePushed函数异常消息:{0},", ex.ToString()));
            }

        }

        private void dataGridViewDBCEditShow_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                int nColIndex = e.ColumnIndex;
                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView == null || dataGridView.RowCount == 0)
                {
                    return;
                }

                // A right-click opens the column chooser whenever the grid has rows. A left-click
                // sorts, but only on Programmatic columns, which in the designer are the check,
                // message list, message ID and signal name columns.
                if (e.Button == MouseButtons.Right)
                {
                    //调出表头菜单
                    if (dataGridViewHeadMenu != null)
                    {
                        dataGridViewHeadMenu.Show(MousePosition.X, MousePosition.Y);
                    }

                }
                else
                {
                    //触发事件:设置列标题的图标
                    if (dataGridView.Columns[nColIndex].SortMode == DataGridViewColumnSortMode.Programmatic && nColIndex > 0)
                    {
                        // Every other Programmatic column has its glyph reset to None. Only one
                        // column then shows a sort state, and the next click on another column
                        // starts that column from None.
                        foreach (var item in dataGridView.Columns)
                        {
                            DataGridViewColumn col = item as DataGridViewColumn;
                            if (col == null)
                            {
                                continue;
                            }

                            if (col.Index == nColIndex || col.SortMode != DataGridViewColumnSortMode.Programmatic)
                            {
                                continue;
                            }
                            else
                            {
                                col.HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                        }
                        CloumSort(dataGridView.Columns[nColIndex]);
                        dataGridView.Invalidate();
                        dataGridView.RefreshEdit();
                        // Also invalidates the check cell of the current row so its box is redrawn
                        // from the reordered list.
                        dataGridView.Invalidate(dataGridView.GetCellDisplayRectangle(colCheck.Index, dataGridView.CurrentCell.RowIndex, false));
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("dataGridViewDBCEditShow_ColumnHeaderMouseClick函数异常消息:{0},", ex.ToString()));
            }

        }

        #region 排序功能

        /// <summary>
        /// 表头列的“三态”切换，是三态切换的主逻辑。
        /// </summary>
        public void CloumSort(DataGridViewColumn col)
        {
            // Cycles the clicked column's glyph from None to Ascending to Descending and back to
            // None, then sorts the view list to match the new glyph.
            try
            {
                if (col == null)
                {
                    return;
                }

                int nColIndex = col.Index;

                //当图标显示为“↓”，设置成“none”
                if (col.HeaderCell.SortGlyphDirection == SortOrder.Descending)
                {
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                //向后挪移一个位置，即赋予下一个状态
                else
                {
                    // SortOrder has None=0, Ascending=1 and Descending=2, so adding 1 moves None
                    // to Ascending and Ascending to Descending. Descending is handled above by
                    // going back to None.
                    col.HeaderCell.SortGlyphDirection += 1;
                }

                // The grid column index is looked up in DbcView.Default. The designer column order
                // must match that table.
                CustomSort(col.HeaderCell.SortGlyphDirection, DbcView.Default[nColIndex]);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 三态切换的响应函数，读取三态后对数据进行排序，并显示出来。 
        /// </summary>
        ///  参数： sortMode升序、降序或none(恢复初始顺序)
        ///         sortColType排序的类型，例：选择、消息列表、消息ID等 
        public void CustomSort(SortOrder sortMode, DbcView.Type sortColType)
        {
            // The source list depends on hiding. Without hidden rows it is rebuilt in full from
            // dbcData. With hidden rows, None rebuilds the original order but keeps only the rows
            // still shown, and a sort direction sorts the shown list as it stands. The result
            // replaces listDBCViewInfo without touching the row count, and the caller's invalidate
            // redraws it.
            try
            {
                //先恢复为初始状态
                List<DbcView.Info> listTemp = new List<DbcView.Info>();
                if (_bHiddenRow)
                {
                    if (sortMode == SortOrder.None)
                    {
                        List<DbcView.Info> infos = DBCView.GetAllDBCViewInfo(DBCView.dbcData);
                        foreach (var item in infos)
                        {
                            // Membership relies on Info.Equals matching a freshly built row with
                            // the displayed one.
                            if (DBCView.listDBCViewInfo.FindIndex(p => p.Equals(item)) != -1)
                            {
                                listTemp.Add(item);
                            }
                        }
                    }
                    else
                    {
                        listTemp = DBCView.listDBCViewInfo;
                    }
                }
                else
                {
                    listTemp = DBCView.GetAllDBCViewInfo(DBCView.dbcData);
                }

                // None means the original order, so the rebuilt or filtered list is used unsorted.
                if (sortMode == SortOrder.None)
                {
                    DBCView.listDBCViewInfo = listTemp;
                    return;
                }

                //升序
                List<DbcView.Info> listCircuit = new List<DbcView.Info>();
                // Only Select, MessageList, MessageID and InformationName have cases. Any other
                // type falls through with listCircuit still empty and would leave the view list
                // empty, so callers may pass only these four.
                switch (sortColType)
                {
                    case DbcView.Type.Select:
                        if (sortMode == SortOrder.Ascending)
                        {
                            // For the check column, ascending puts selected rows first, because
                            // OrderByDescending on bool places true before false.
                            listCircuit = listTemp.OrderByDescending((item) => { return item.Select; }).ToList();
                        }
                        else if (sortMode == SortOrder.Descending)
                        {
                            listCircuit = listTemp.OrderBy((item) => { return item.Select; }).ToList();
                        }
                        break;
                    case DbcView.Type.MessageList:
                        if (sortMode == SortOrder.Ascending)
                        {
                            listCircuit = listTemp.OrderBy((item) => { return item.MessageList; }).ToList();
                        }
                        else if (sortMode == SortOrder.Descending)
                        {
                            listCircuit = listTemp.OrderByDescending((item) => { return item.MessageList; }).ToList();
                        }
                        break;
                    case DbcView.Type.MessageID:
                        if (sortMode == SortOrder.Ascending)
                        {
                            // MessageID is numeric (it is read into a uint elsewhere), so IDs sort
                            // by value, with 0x80 before 0x100, not as hex text.
                            listCircuit = listTemp.OrderBy((item) => { return item.MessageID; }).ToList();
                        }
                        else if (sortMode == SortOrder.Descending)
                        {
                            listCircuit = listTemp.OrderByDescending((item) => { return item.MessageID; }).ToList();
                        }
                        break;
                    case DbcView.Type.InformationName:
                        if (sortMode == SortOrder.Ascending)
                        {
                            // Names sort with the default string comparer, which follows the
                            // current culture.
                            listCircuit = listTemp.OrderBy((item) => { return item.SignalName; }).ToList();
                        }
                        else if (sortMode == SortOrder.Descending)
                        {
                            listCircuit = listTemp.OrderByDescending((item) => { return item.SignalName; }).ToList();
                        }
                        break;
                    default:
                        break;
                }

                DBCView.listDBCViewInfo = listCircuit;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        #endregion 排序功能

        #region 数据编辑

        private void OnIndex(DataGridViewCellValueEventArgs e)
        {
            // Shows the row's position plus one, so numbering follows the current sort and hiding
            // rather than any fixed identity of the signal.
            e.Value = (e.RowIndex + 1).ToString();
        }

        private void OnCheck(DbcView.Info DBCViewInfo, DataGridViewCellValueEventArgs e)
        {
            e.Value = DBCViewInfo.Select;
        }

        private void SetCheck(DbcView.Info DBCViewInfo, DataGridViewCellValueEventArgs e)
        {
            // The pushed value of a check cell is a bool. SelectFromInfo then mirrors the choice
            // onto the signal in dbcData. The dirty flags are raised separately by the
            // CellValueChanged handler.
            if ((bool)e.Value)
            {
                DBCViewInfo.Select = true;
            }
            else
            {
                DBCViewInfo.Select = false;
            }

            DBCView.dbcData.SelectFromInfo(DBCViewInfo);
        }

        private void SetValue(DbcView.Info DBCViewInfo, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // The text is stored in the row first and then applied to dbcData by
                // ValueFromInfo.
                DBCViewInfo.strValue = e.Value.ToString();

                if (!DBCView.dbcData.ValueFromInfo(DBCViewInfo))
                {
                    //输入值非法时，表格显示值恢复
                    e.Value = DBCViewInfo.strValue;
                }

                // Invalidating the whole grid makes every visible cell fetch again through
                // CellValueNeeded after dbcData has changed.
                dataGridViewDBCEditShow.Invalidate();

            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void SetStepLength(DbcView.Info DBCViewInfo, DataGridViewCellValueEventArgs e)
        {
            try
            {
                string strValue = string.Empty;
                // A null push, such as from an emptied cell, is stored as an empty string.
                if ((e.Value != null))
                {
                    strValue = e.Value.ToString();
                }
                DBCViewInfo.StepLength = strValue;
                DBCView.dbcData.StepLengthFromInfo(DBCViewInfo);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }

        }

        private void SetCycleTime(DbcView.Info DBCViewInfo, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // The text is kept on the row and CycleTimeFromInfo applies it to the matching
                // signal in dbcData.
                DBCViewInfo.CycleTime = e.Value.ToString();
                DBCView.dbcData.CycleTimeFromInfo(DBCViewInfo);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }

        }

        private void SetReadWrite(DbcView.Info DBCViewInfo, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // The string is one of the enum names added to the column in InitComboBox.
                DBCViewInfo.ReadWrite = e.Value.ToString();
                DBCView.dbcData.ReadWriteFromInfo(DBCViewInfo);

            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }

        }

        private string GetValueRange(DbcView.Info DBCViewInfo)
        {
            string tip = string.Empty;
            try
            {
                double min = 0.0;
                double max = 0.0;

                // The range is taken from dbcData, and when GetValueRange returns false the tip
                // stays empty. Max goes into the format first and min second, each with six
                // decimals; 100 and 0 give "100.000000" and "0.000000".
                if (DBCView.dbcData.GetValueRange(DBCViewInfo, ref min, ref max))
                {
                    tip = string.Format(Common.Resource.Resource2.InputRange, max.ToString("f6"), min.ToString("f6"));
                }
                return tip;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return tip;
            }
        }
        #endregion 数据编辑

        private void dataGridViewDBCEditShow_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                // Redraws the whole grid on every scroll so newly exposed virtual rows are painted
                // from the current list.
                dataGridViewDBCEditShow.Invalidate();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        #region 查找功能

        private void OnFindWnd()
        {
            try
            {
                // The find window gets the searchable header texts with their column indexes, and
                // OnFindDBC answers its FindEvent.
                if (findWnd == null)
                {
                    findWnd = new FindWnd(GetTextInde());
                    findWnd.FindEvent += OnFindDBC;
                    findWnd.FormClosed += (object s, System.Windows.Forms.FormClosedEventArgs param) =>
                    {
                        findWnd = null;
                    };
                    findWnd.Show();
                }
                else
                {
                    findWnd.Activate();
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        public Dictionary<string, int> GetTextInde()
        {
            Dictionary<string, int> dicFind = new Dictionary<string, int>();
            // Header text is the key, so if two of these columns shared a header, the later entry
            // would replace the earlier one.
            dicFind[colMessageList.HeaderText] = colMessageList.Index;
            dicFind[colMsgID.HeaderText] = colMsgID.Index;
            dicFind[colInformationName.HeaderText] = colInformationName.Index;
            return dicFind;
        }

        private void OnFindDBC(object sender, EventArgs e)
        {
            try
            {
                if (findWnd != null && findWnd.dicFind.Count > 0)
                {
                    // DBCView.FindIndex returns the matching row indexes for the current search
                    // terms. With none found, the window is told through an empty result.
                    List<int> listFindIndex = DBCView.FindIndex(findWnd.dicFind);

                    FindWnd.FindResultEvent FindEvent = new FindWnd.FindResultEvent();
                    if (listFindIndex.Count == 0)
                    {
                        findWnd.FindResEvent?.Invoke(this, FindEvent);
                        return;
                    }

                    int nRow = dataGridViewDBCEditShow.CurrentCell.RowIndex;

                    int nSelectIndex = 0;

                    ///大于当前行的行，就选择搜索的行
                    if (listFindIndex.Last() > nRow)
                    {
                        // Picks the first match after the current row and wraps to the first match
                        // when none lies beyond it. With matches [3, 10, 20], current row 10
                        // selects 20, and current row 20 selects 3.
                        nSelectIndex = listFindIndex.Find(p => p > nRow);
                    }
                    ///无法找到
                    else
                    {
                        nSelectIndex = listFindIndex.First();
                    }
                    SetDataGridView(dataGridViewDBCEditShow, dataGridViewDBCEditShow.RowCount, nSelectIndex);

                    // bLast tells the window that the chosen row is the final match, so the next
                    // search wraps to the start.
                    if (nSelectIndex == listFindIndex.Last())
                    {
                        FindEvent.bLast = true;
                    }
                    FindEvent.bFind = true;
                    FindEvent.nIndex = nSelectIndex;
                    findWnd.FindResEvent?.Invoke(this, FindEvent);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        public static void SetDataGridView(DataGridView dataGridView, int nRowCount, int nSelectIndex)
        {
            try
            {
                // Reassigns the row count first, then moves the current cell to column 0 of the
                // chosen row. It scrolls only when that row lies before the first displayed row or
                // after the first displayed row plus the displayed count. An index outside the
                // rows changes nothing beyond the row count.
                dataGridView.RowCount = nRowCount;
                if (nSelectIndex >= 0 && nSelectIndex < dataGridView.RowCount)
                {
                    int nShowCount = dataGridView.DisplayedRowCount(false);
                    if (nSelectIndex < dataGridView.FirstDisplayedScrollingRowIndex
                        || nSelectIndex > (dataGridView.FirstDisplayedScrollingRowIndex + nShowCount))
                    {
                        dataGridView.FirstDisplayedScrollingRowIndex = nSelectIndex;
                    }
                    dataGridView.CurrentCell = dataGridView.Rows[nSelectIndex].Cells[0];
                    dataGridView.Invalidate();
                }

            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        #endregion 查找功能

        private void dataGridViewDBCEditShow_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Fires after CurrentCellDirtyStateChanged commits, so ticking a check box in the
                // grid marks the file changed. The Select and Cancel menu items, by contrast,
                // raise only isDbcChanged.
                if (!_isLoading)
                {
                    isDbcFileChanged = true;
                    isDbcChanged = true;
                    RefreshTitle();
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 当单元格数据发生变化时，将CellValueChanged By User事件触发(bug_id=87)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewDBCEditShow_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView.IsCurrentCellDirty)
                {
                    // Committing at once makes check-box and combo-box cells push their value and
                    // raise CellValueChanged on the click, instead of only when the cell is left.
                    dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewDBCEditShow_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView == null)
                {
                    return;
                }
                // Only read-only columns react, since editable columns are edited in place. The
                // custom-variable column opens the group dialog, the multiplexor column may show a
                // view-only value table, and any other read-only column opens the full edit
                // dialog.
                if (dataGridView.Columns[e.ColumnIndex].ReadOnly)
                {
                    if (e.ColumnIndex == colGroups.Index)
                    {
                        if (DBCView.listDBCViewInfo.Count <= e.RowIndex)
                        {
                            return;
                        }
                        DbcView.Info DBCViewInfo = DBCView.listDBCViewInfo[e.RowIndex];
                        int iMsg = 0;
                        int iSig = 0;
                        if (!DBCView.dbcData.GetIndex(DBCViewInfo, ref iMsg, ref iSig))
                        {
                            return;
                        }
                        // A signal with no custom variables opens nothing; variables have to be
                        // added through the context submenu first.
                        if (DBCView.dbcData.messages[iMsg].vSignals[iSig].ListCustomVar.Count == 0)
                        {
                            return;
                        }
                        EditGroup editGroup = new EditGroup(DBCView.dbcData.messages[iMsg].vSignals[iSig].GetGrouping(GroupsEdit));
                        editGroup.ShowMode = EditGroup.ShowType.CellClick;
                        // In RedisplayMode the dialog opens view-only.
                        editGroup.EnableEdit = (DBCShowMode != ShowMode.RedisplayMode);

                        if (editGroup.ShowDialog() == DialogResult.OK)
                        {
                            // On OK, the signal's list is replaced by the names chosen in the
                            // dialog and the row text is rebuilt from it. The dirty flags are not
                            // raised here.
                            DBCView.dbcData.messages[iMsg].vSignals[iSig].ListCustomVar = editGroup.Groups.ListCusGroup.Select(p => p.Name).ToList();
                            DBCViewInfo.strGroup = DBCView.dbcData.messages[iMsg].vSignals[iSig].GetCustomVarStr();
                        }

                    }
                    else if (e.ColumnIndex == colMultiplexorValue.Index)
                    {
                        if (DBCView.listDBCViewInfo.Count <= e.RowIndex)
                        {
                            return;
                        }
                        DbcView.Info DBCViewInfo = DBCView.listDBCViewInfo[e.RowIndex];
                        int iMsg = 0;
                        int iSig = 0;
                        if (!DBCView.dbcData.GetIndex(DBCViewInfo, ref iMsg, ref iSig))
                        {
                            return;
                        }

                        DBCMessage dbcMsg = DBCView.dbcData.messages[iMsg];
                        DBCSignal dbcSig = dbcMsg.vSignals[iSig];
                        // Only a Multiplexed signal with a non-empty value table gets the
                        // read-only multiplexor dialog. Other signals fall through to the edit
                        // dialog.
                        if (dbcSig.CtrlType == DBC.CtrlSignalType.Multiplexed && dbcSig.DicMultiplexorValue != null && dbcSig.DicMultiplexorValue.Count > 0)
                        {
                            MultiplexorValueEdit multiplexorValueEdit = new MultiplexorValueEdit(dbcMsg, dbcSig);
                            multiplexorValueEdit.EnableEdit = false;
                            multiplexorValueEdit.ShowDialog();
                            return;
                        }

                        EditClick();
                    }
                    else
                    {
                        EditClick();
                    }
                }


            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewDBCEditShow_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //内部消化异常，避免报错
        }

        private void dataGridViewDBCEditShow_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Runs before a cell edit is committed, and setting e.Cancel keeps the user in the
                // cell. Only the actual-value and cycle columns are checked. Blank text, or text
                // equal to the row's current value, passes unchecked.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView == null)
                {
                    return;
                }
                if (e.ColumnIndex == colValue.Index)
                {
                    string str = string.Empty;
                    if (e.FormattedValue != null)
                    {
                        str = e.FormattedValue.ToString();
                    }
                    if (e.RowIndex > DBCView.listDBCViewInfo.Count)
                    {
                        return;
                    }
                    DbcView.Info DBCViewInfo = DBCView.listDBCViewInfo[e.RowIndex];
                    if (!string.IsNullOrWhiteSpace(str) && !str.Equals(DBCViewInfo.strValue))
                    {
                        double dMin = 0.0;
                        double dMax = 0.0;

                        // IsValidValue fills dMin and dMax so the message can show the allowed
                        // range: max first, then min, each with six decimals.
                        if (!DBCView.dbcData.IsValidValue(DBCViewInfo, str, ref dMin, ref dMax))
                        {
                            MessageBox.Show(string.Format(Common.Resource.ResourceN.InputInvalidRange, str, dMax.ToString("f6"), dMin.ToString("f6")));
                            e.Cancel = true;
                        }
                    }
                }
                else if (e.ColumnIndex == colCycle.Index)
                {
                    string str = string.Empty;
                    if (e.FormattedValue != null)
                    {
                        str = e.FormattedValue.ToString();
                    }
                    if (e.RowIndex > DBCView.listDBCViewInfo.Count)
                    {
                        return;
                    }
                    DbcView.Info DBCViewInfo = DBCView.listDBCViewInfo[e.RowIndex];
                    if (!string.IsNullOrWhiteSpace(str) && !str.Equals(DBCViewInfo.strValue))
                    {
                        uint value = 0;
                        // A cycle must parse as a uint. "-5" and "4294967296" are both rejected,
                        // while "0" passes.
                        if (!uint.TryParse(str, out value))
                        {
                            MessageBox.Show(Common.Resource.Resource.pleaseInputUInt);
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }


        #endregion DataGridView界面展示

        #region 功能实现

        /// <summary>
        /// 新建DBC
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Offers to save pending edits first and stops if that save fails or is cancelled.
                // It then clears the path, the view list and dbcData and redraws an empty grid.
                if (!CheckDBCSave())
                {
                    return;
                }
                //结构体和界面初始化
                txtBoxLoadFilePath.Text = string.Empty;
                // isDbcChanged is raised only when a path was set before, because clearing an
                // already empty box changes nothing.
                if (!DBCFilePath.Equals(txtBoxLoadFilePath.Text))
                {
                    isDbcChanged = true;
                }
                DBCFilePath = string.Empty;
                DBCView.listDBCViewInfo.Clear();
                DBCView.dbcData = new DBC();
                RefreshRowCount();
                RefreshTitle();
                // Reset after RefreshTitle and after the path box's TextChanged has raised it, so
                // a new, empty DBC does not count as unsaved.
                isDbcFileChanged = false;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 打开DBC、ARXML文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckDBCSave())
                {
                    return;
                }
                // The filter admits .dbc, .arxml and .xwdbc files. The starting folder comes from
                // the "DefaultDir"/"DBC" entry in BTS.ini when it names an existing folder, and
                // the chosen file's folder is written back there.
                OpenFileDialog dlgOpenFile = new OpenFileDialog();
                dlgOpenFile.Filter = "*.dbc;*.arxml;*.xwdbc|*.dbc;*.arxml;*.xwdbc";
                string strDefaultDir = Common.IniFile.ReadDocuments("BTS.ini", "DefaultDir", "DBC", "", 1024);
                if (!string.IsNullOrWhiteSpace(strDefaultDir) && System.IO.Directory.Exists(strDefaultDir))
                {
                    dlgOpenFile.InitialDirectory = strDefaultDir;
                }
                if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                {
                    /// 打开文件
                    Common.IniFile.WriteDocuments("BTS.ini", "DefaultDir", "DBC", System.IO.Path.GetDirectoryName(dlgOpenFile.FileName));
                    txtBoxLoadFilePath.Text = dlgOpenFile.FileName;
                    ///是更换过的DBC文件
                    if (!DBCFilePath.Equals(txtBoxLoadFilePath.Text))
                    {
                        isDbcChanged = true;
                    }
                    DBCFilePath = dlgOpenFile.FileName;
                    //打开文件
                    DBCView.LoadViewInfo(DBCFilePath);
                    // Every signal of the newly opened file starts out selected, which also raises
                    // isDbcChanged when any row was unselected.
                    SelectAll();
                    if (DBCView.dbcData != null)
                    {
                        IsCanFD = DBCView.dbcData.IsCanFD();
                        // Files with FileVer 1 or higher carry their own CAN settings, which
                        // replace the top panel. Older files only set the CANFD box from the data.
                        if ((int)DBCView.dbcData.FileVer >= 1)
                        {
                            CanID = DBCView.dbcData.CanID;
                            RefreshNetworkCtr(DBCView.dbcData);
                        }
                        else
                        {
                            checkBoxCanFD.Checked = IsCanFD;
                        }
                    }
                    RefreshRowCount();
                    RefreshTitle();
                    isDbcFileChanged = false;
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 保存，重显示模式下另存为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // In RedisplayMode, Save always goes through the save-as dialog.
                if (DBCShowMode == ShowMode.RedisplayMode)
                {
                    OnDBCSave(true);
                }
                else
                {
                    OnDBCSave(false);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                OnDBCSave(true);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        #endregion 功能实现

        #region 右键菜单
        private void contextMenuStripDBCCurr_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // No menu appears in RedisplayMode, when editing is disabled, or over the column
                // headers, where a right-click opens the header menu instead. The items are
                // rebuilt on every opening, so their order is set here rather than in the
                // designer.
                if (DBCShowMode == ShowMode.RedisplayMode || !_enableEdit)
                {
                    e.Cancel = true;
                    return;
                }
                ContextMenuStrip contextMenuStrip = sender as ContextMenuStrip;
                if (contextMenuStrip == null)
                {
                    return;
                }
                DataGridView dataGridView = contextMenuStrip.SourceControl as DataGridView;
                if (dataGridView == null)
                {
                    return;
                }

                //表头不显示菜单
                if (dataGridView.PointToClient(MousePosition).Y < dataGridView.ColumnHeadersHeight)
                {
                    e.Cancel = true;
                    return;
                }

                // Send and control-data modes offer only selection, find and hide/show items. With
                // no rows, Display is offered only after rows were hidden, and an empty strip
                // cancels the opening.
                if (DBCShowMode == ShowMode.SendMode || DBCShowMode == ShowMode.CtrlCanData)
                {
                    ContextMenuStrip strip = sender as ContextMenuStrip;
                    strip.Items.Clear();
                    if (dataGridViewDBCEditShow.RowCount > 0)
                    {
                        //添加菜单项
                        strip.Items.AddRange(new ToolStripItem[] { MenuItemSelect,
                                                                    MenuItemCancel,
                                                                    toolStripSeparator3,
                                                                    MenuItemFind,
                                                                    toolStripSeparator4,
                                                                    MenuItemInvertSelect,
                                                                    MenuItemSelectAll,
                                                                    toolStripSeparator5,
                                                                    MenuItemHidden,
                                                                    MenuItemDisplay
                                                                  });
                    }
                    else
                    {
                        if (_bHiddenRow)
                        {
                            strip.Items.AddRange(new ToolStripItem[] { MenuItemDisplay });
                        }
                    }

                    if (strip.Items.Count == 0)
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    ContextMenuStrip strip = sender as ContextMenuStrip;
                    strip.Items.Clear();
                    // In edit mode an empty grid offers Add, plus Display after hiding. Otherwise
                    // the full menu is shown, including the edit, delete and custom-variable
                    // items.
                    if (dataGridViewDBCEditShow.RowCount == 0)
                    {
                        strip.Items.AddRange(new ToolStripItem[] { toolStripMenuItemNew });
                        if (_bHiddenRow)
                        {
                            strip.Items.AddRange(new ToolStripItem[] { MenuItemDisplay });
                        }
                    }
                    else
                    {
                        //添加菜单项
                        strip.Items.AddRange(new ToolStripItem[] { MenuItemSelect ,
                                                                MenuItemCancel ,
                                                                toolStripSeparator3,
                                                                toolStripMenuItemEdit,
                                                                MenuItemFind,
                                                                toolStripSeparator4,
                                                                toolStripMenuItemNew ,
                                                                MenuItemDel,
                                                                toolStripSeparator2,
                                                                MenuItemInvertSelect ,
                                                                MenuItemSelectAll,
                                                                toolStripSeparator1,
                                                                MenuItemSetCusVar,
                                                                MenuItemDelCusVar,
                                                                toolStripSeparator5,
                                                                MenuItemHidden,
                                                                MenuItemDisplay});
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // With full-row selection each selected row is reached once per visible cell, so
                // the same row may be handled several times. isDbcChanged rises only when a row
                // actually changes, and the file flag is left alone.
                foreach (DataGridViewCell cell in dataGridViewDBCEditShow.SelectedCells)
                {
                    if (!DBCView.listDBCViewInfo[cell.RowIndex].Select)
                    {
                        _isDbcChanged = true;
                    }
                    DBCView.listDBCViewInfo[cell.RowIndex].Select = true;


                    DBCView.dbcData.SelectFromInfo(DBCView.listDBCViewInfo[cell.RowIndex]);
                }
                dataGridViewDBCEditShow.RefreshEdit();
                dataGridViewDBCEditShow.Invalidate();
                RefreshTitle();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }

        }

        private void MenuItemCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Works like Select but clears selection; isDbcChanged rises only for rows that
                // were selected before.
                foreach (DataGridViewCell cell in dataGridViewDBCEditShow.SelectedCells)
                {
                    if (DBCView.listDBCViewInfo[cell.RowIndex].Select)
                    {
                        _isDbcChanged = true;
                    }
                    DBCView.listDBCViewInfo[cell.RowIndex].Select = false;

                    DBCView.dbcData.SelectFromInfo(DBCView.listDBCViewInfo[cell.RowIndex]);
                }
                dataGridViewDBCEditShow.RefreshEdit();
                dataGridViewDBCEditShow.Invalidate();
                RefreshTitle();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("MenuItemCancel_Click函数异常:{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires edit rights and a Yes to the confirmation. Pending cell edits are
                // committed before any row is removed.
                if (!_enableEdit)
                {
                    return;
                }
                if (MessageBox.Show(Common.Resource.Resource.makeSureDelete, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                dataGridViewDBCEditShow.EndEdit();

                Dictionary<int, DataGridViewRow> listSelectRow = NetCommWnd.GetSelectRow(dataGridViewDBCEditShow, false);

                foreach (KeyValuePair<int, DataGridViewRow> row in listSelectRow)
                {
                    int Msgindex = 0;
                    int Sigindex = 0;
                    DbcView.Info DBCViewInfo = DBCView.listDBCViewInfo[row.Key];
                    // A row is removed from the view list, from its message in dbcData and from
                    // the grid only when GetIndex finds its signal. Rows that fail the lookup
                    // stay.
                    if (DBCView.dbcData.GetIndex(DBCViewInfo, ref Msgindex, ref Sigindex))
                    {
                        DBCView.listDBCViewInfo.Remove(DBCViewInfo);
                        DBCView.dbcData.messages[Msgindex].vSignals.RemoveAt(Sigindex);
                        dataGridViewDBCEditShow.Rows.RemoveAt(row.Key);
                    }
                }

                // Both flags are raised even when no row was removed.
                isDbcChanged = true;
                isDbcFileChanged = true;

                dataGridViewDBCEditShow.Refresh();
                RefreshTitle();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("MenuItemDelete_Click函数异常:{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 全选消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_enableEdit)
                {
                    return;
                }
                SelectAll();

                dataGridViewDBCEditShow.RefreshEdit();
                dataGridViewDBCEditShow.Invalidate();
                RefreshTitle();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("MenuItemSelectAll_Click函数异常:{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 全选后的操作
        /// </summary>
        private void SelectAll()
        {
            // Selects every row in the current view list, so rows taken out by Hide are not
            // touched. isDbcChanged rises only if some row was unselected. Open also calls this to
            // select a freshly loaded file.
            foreach (DbcView.Info item in DBCView.listDBCViewInfo)
            {
                if (!item.Select)
                {
                    _isDbcChanged = true;
                }
                item.Select = true;

                DBCView.dbcData.SelectFromInfo(item);
            }
        }

        /// <summary>
        /// 反选所有消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemInvertSelect_Click(object sender, EventArgs e)
        {
            try
            {

                // Flips every row in the view list and raises isDbcChanged unconditionally, even
                // when the list is empty.
                foreach (DbcView.Info item in DBCView.listDBCViewInfo)
                {
                    item.Select = !item.Select;
                    DBCView.dbcData.SelectFromInfo(item);
                }

                _isDbcChanged = true;

                dataGridViewDBCEditShow.RefreshEdit();
                dataGridViewDBCEditShow.Invalidate();
                RefreshTitle();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("MenuItemInvertSelect_Click函数异常:{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The current cell and scroll position are saved before the modal dialog because
                // the grid is rebuilt when it closes. Both are restored afterwards if they are
                // still in range.
                GetCurrentCellIndex(dataGridViewDBCEditShow, ref _CurRowIndex, ref _CurColIndex);
                //防止当前单元格呗删除之后，GetCurrentCellIndex获取异常
                dataGridViewDBCEditShow.EndEdit();

                //滚动进度条的位置，调用ShowDialog界面，如果修改，进度条会复位位置
                int nPos = dataGridViewDBCEditShow.FirstDisplayedScrollingRowIndex;

                // The dialog gets dbcData itself, with no message or signal index set. On OK,
                // EditDBCAfterProcessing takes wnd.DbcEdit back as dbcData.
                DbcDataEditWnd wnd = new DbcDataEditWnd();
                wnd.SysConfParam = _sysConfig;
                wnd.DbcEdit = DBCView.dbcData;
                wnd.EnableEdit = _enableEdit;
                wnd.IsCanFD = IsCanFD;
                if (wnd.ShowDialog() == DialogResult.OK)
                {
                    EditDBCAfterProcessing(wnd);
                    //恢复原来的滚动进度条位置
                    if (dataGridViewDBCEditShow.RowCount > nPos && nPos >= 0)
                    {
                        dataGridViewDBCEditShow.FirstDisplayedScrollingRowIndex = nPos;
                    }

                    if (dataGridViewDBCEditShow.RowCount > 0 && dataGridViewDBCEditShow.RowCount > _CurRowIndex)
                    {
                        SetCurrentCell(dataGridViewDBCEditShow, _CurRowIndex, _CurColIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }

        }

        /// <summary>
        /// 获取DataGridView当前单元格的行索引和列索引
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        public static void GetCurrentCellIndex(DataGridViewNF dataGridView, ref int rowIndex, ref int colIndex)
        {
            try
            {
                if (dataGridView.CurrentCell == null)
                {
                    return;
                }
                rowIndex = dataGridView.CurrentCell.RowIndex;
                colIndex = dataGridView.CurrentCell.ColumnIndex;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("GetCurrentCellIndex() Exception:{0}", ex.ToString()));
            }
        }

        /// <summary>
        ///  根据行索引和列索引设置当前单元格
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        private void SetCurrentCell(DataGridViewNF dataGridView, int rowIndex, int colIndex)
        {
            try
            {
                dataGridView.CurrentCell = dataGridView.Rows[rowIndex].Cells[colIndex];
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("SetCurrentCell() Exception:{0}", ex.ToString()));
            }

        }

        /// <summary>
        /// 编辑DBC后续处理
        /// </summary>
        /// <param name="wnd"></param>
        public void EditDBCAfterProcessing(DbcDataEditWnd wnd)
        {
            try
            {
                // Rebuilds the full view list from the edited data, so any sort or hiding applied
                // before is replaced. The dirty flags are raised only when the dialog reports a
                // change.
                DBCView.dbcData = wnd.DbcEdit;
                DBCView.listDBCViewInfo = DBCView.GetAllDBCViewInfo(DBCView.dbcData);

                RefreshRowCount();

                if (wnd.IsChanged)
                {
                    isDbcFileChanged = true;
                    isDbcChanged = true;
                    RefreshTitle();
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("EditDBCAfterProcessing()异常{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 编辑消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuEdit_Click(object sender, EventArgs e)
        {
            try
            {
                EditClick();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("toolStripMenuEdit_Click()异常{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        public void EditClick()
        {
            try
            {
                // Ends the current cell edit before reading the current cell. It then maps that
                // row to message and signal indexes so the dialog opens on that signal.
                dataGridViewDBCEditShow.EndEdit();
                GetCurrentCellIndex(dataGridViewDBCEditShow, ref _CurRowIndex, ref _CurColIndex);
                //滚动进度条的位置，调用ShowDialog界面，如果修改，进度条会复位位置
                int nPos = dataGridViewDBCEditShow.FirstDisplayedScrollingRowIndex;

                int CurrentMsgeIdx = 0;
                int CurrentSigIdx = 0;
                GetCurrentMsgeAndSig(ref CurrentMsgeIdx, ref CurrentSigIdx, _CurRowIndex);

                DbcDataEditWnd wnd = new DbcDataEditWnd();
                wnd.SysConfParam = _sysConfig;
                wnd.DbcEdit = DBCView.dbcData;
                wnd.EnableEdit = _enableEdit;
                wnd.MsgIndex = CurrentMsgeIdx;
                wnd.SigIndex = CurrentSigIdx;
                wnd.IsCanFD = IsCanFD;
                if (wnd.ShowDialog() == DialogResult.OK)
                {
                    EditDBCAfterProcessing(wnd);
                    //恢复原来的滚动进度条位置
                    if (dataGridViewDBCEditShow.RowCount > nPos && nPos >= 0)
                    {
                        dataGridViewDBCEditShow.FirstDisplayedScrollingRowIndex = nPos;
                    }

                    if (dataGridViewDBCEditShow.RowCount > 0 && dataGridViewDBCEditShow.RowCount > _CurRowIndex)
                    {
                        SetCurrentCell(dataGridViewDBCEditShow, _CurRowIndex, _CurColIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("EditClick() Exception:{0}", ex.ToString()));
            }
        }

        /// <summary>
        ///  根据当前单元格的行索引 获取当前报文索引和报文中的当前信号索引
        /// </summary>
        /// <param name="CurrentMsg"></param>
        /// <param name="CurrentSig"></param>
        /// <param name="nIndex"></param>
        public void GetCurrentMsgeAndSig(ref int CurrentMsg, ref int CurrentSig, int nIndex)
        {
            try
            {
                // Finds the first message with the row's ID and, inside it, the first signal with
                // the row's name. Indexes that are not found keep the values passed in, which
                // EditClick sets to 0.
                if (nIndex < DBCView.listDBCViewInfo.Count)
                {
                    uint id = DBCView.listDBCViewInfo[nIndex].MessageID;
                    string sigName = DBCView.listDBCViewInfo[nIndex].SignalName;

                    for (int i = 0; i < DBCView.dbcData.messages.Count; i++)
                    {
                        if (DBCView.dbcData.messages[i].nMessage_Id == id)
                        {
                            CurrentMsg = i;
                            for (int j = 0; j < DBCView.dbcData.messages[i].vSignals.Count; j++)
                            {
                                if (DBCView.dbcData.messages[i].vSignals[j].strName.Equals(sigName))
                                {
                                    CurrentSig = j;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("GetCurrentMsgeAndSig() Exception:{0}", ex.ToString()));
            }
        }

        private void MenuItemHidden_Click(object sender, EventArgs e)
        {
            if (!_enableEdit)
            {
                return;
            }
            // Hide keeps only the selected rows in the view list. dbcData is untouched, so
            // Display, an edit or a None sort can bring the others back.
            List<DbcView.Info> listInfo = DBCView.listDBCViewInfo.Where(p => p.Select).ToList();
            DBCView.listDBCViewInfo = listInfo;
            dataGridViewDBCEditShow.RowCount = 0;
            dataGridViewDBCEditShow.RowCount = DBCView.listDBCViewInfo.Count;
            _bHiddenRow = true;


        }

        private void MenuItemDisplay_Click(object sender, EventArgs e)
        {
            // Rebuilds the full list from dbcData, undoing Hide and any sort.
            DBCView.listDBCViewInfo = DBCView.GetAllDBCViewInfo(DBCView.dbcData);
            dataGridViewDBCEditShow.RowCount = DBCView.listDBCViewInfo.Count;
            _bHiddenRow = false;
        }

        /// <summary>
        /// 查找功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemFind_Click(object sender, EventArgs e)
        {
            OnFindWnd();
        }

        /// <summary>
        /// 信号预设置自定义变量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemCusVarSub_Click(object sender, EventArgs e)
        {
            try
            {
                // Applies the clicked group to each selected row's signal. The group must still
                // exist in GroupsEdit, a name already on the signal is not added twice, and the
                // row's group text is rebuilt from the signal.
                ToolStripMenuItem subItem = sender as ToolStripMenuItem;
                if (subItem == null)
                {
                    return;
                }
                string strName = subItem.Text;
                string value = subItem.Name.Substring(subItem.Name.IndexOf("_") + 1);

                byte cusType = 0;
                byte.TryParse(value, out cusType);

                Dictionary<int, DataGridViewRow> listRow = NetCommWnd.GetSelectRow(dataGridViewDBCEditShow, true);
                foreach (KeyValuePair<int, DataGridViewRow> item in listRow)
                {
                    int Msgindex = 0;
                    int Sigindex = 0;
                    DbcView.Info DBCViewInfo = DBCView.listDBCViewInfo[item.Key];
                    if (DBCView.dbcData.GetIndex(DBCViewInfo, ref Msgindex, ref Sigindex))
                    {
                        DBCSignal sig = DBCView.dbcData.messages[Msgindex].vSignals[Sigindex];
                        if (GroupsEdit.ListCusGroup.Find(p => p.Name.Equals(strName)) == null)
                        {
                            continue;
                        }

                        if (!sig.ListCustomVar.Contains(strName))
                        {
                            sig.ListCustomVar.Add(strName);
                        }
                        DBCViewInfo.strGroup = sig.GetCustomVarStr();
                    }
                    // The flags are raised for every selected row, even when its signal lookup
                    // fails.
                    _isDbcChanged = true;
                    _isDbcFileChanged = true;
                }

                RefreshTitle();
                dataGridViewDBCEditShow.Invalidate();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }

        }

        /// <summary>
        /// 编辑自定义变量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StripMenuItemAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Edits a clone of GroupsEdit, so a cancelled dialog leaves the original alone. On
                // OK with a different result, the new grouping replaces it and the submenu is
                // rebuilt.
                Dictionary<int, DataGridViewRow> listRow = NetCommWnd.GetSelectRow(dataGridViewDBCEditShow, true);
                List<int> listIndex = listRow.Keys.ToList();

                EditGroup wnd = new EditGroup(GroupsEdit.Clone());
                wnd.EnableEdit = _enableEdit;

                if (wnd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                if (!GroupsEdit.Equals(wnd.Groups))
                {
                    GroupsEdit = wnd.Groups;
                    InitSigMenuItemCusVar();
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 删除自定义变量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemDelCusVar_Click(object sender, EventArgs e)
        {
            try
            {
                Dictionary<int, DataGridViewRow> listRow = NetCommWnd.GetSelectRow(dataGridViewDBCEditShow, true);
                foreach (KeyValuePair<int, DataGridViewRow> item in listRow)
                {
                    int Msgindex = 0;
                    int Sigindex = 0;
                    DbcView.Info DBCViewInfo = DBCView.listDBCViewInfo[item.Key];
                    if (DBCView.dbcData.GetIndex(DBCViewInfo, ref Msgindex, ref Sigindex))
                    {
                        // Removes every custom variable from each selected row's signal, not just
                        // one of them.
                        DBCView.dbcData.messages[Msgindex].vSignals[Sigindex].ListCustomVar.Clear();
                        DBCViewInfo.strGroup = string.Empty;
                    }
                    _isDbcChanged = true;
                    _isDbcFileChanged = true;
                }

                // _isDbcChanged can already be true from earlier edits, so the refresh can also
                // happen when no row was selected.
                if (_isDbcChanged)
                {
                    RefreshTitle();
                    dataGridViewDBCEditShow.Invalidate();
                }

            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }

        }
        #endregion




        /// <summary>
        /// 获取发送时的DBC并检查
        /// --CAN节点号为0且有选中的CAN报文时提示错误
        /// --CANFD通讯盒需设置报文通道
        /// --同一报文下写信号的周期必须一致
        /// --操控器数据模式下检查报文数量上限，非发送模式下检查信号总数
        /// --检查信号错误
        /// </summary>
        /// <returns></returns>
        public bool btnOk_Click()
        {
            // The checks run in a fixed order, and the first failure shows its message and returns
            // false. The order is: build SendDBCinfo from the selected rows, check the CAN
            // interface, check the message channel for the CANFD box, check write-signal cycles,
            // then run a mode-dependent count check. Only after all of them pass are the top-panel
            // settings copied into SendDBCinfo and CheckErr run.
            try
            {
                //获取发送时的DBC
                if (!GetSendDBC())
                {
                    return false;
                }
                //检查CAN节点
                if (!CheckCAN(SendDBCinfo, limitTextBoxCanID.Text))
                {
                    return false;
                }

                // A CANFD box needs a channel. The plain CAN box does not, and its channel parses
                // to 0.
                if (comboBoxCommBoxType.Text.Equals(Common.Resource.Resource.CanFDCommBox) && string.IsNullOrWhiteSpace(txtMsgChl.Text))
                {
                    MessageBox.Show(Common.Resource.Resource.CanFDCommBoxSetMsgChl, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                sbyte msgChl = 0;
                // The channel box is limited to -128..127 by its Min and Max, which matches sbyte.
                // Text that fails to parse leaves 0.
                sbyte.TryParse(txtMsgChl.Text, out msgChl);

                //仅选中的消息的周期
                if (!CheckCycleTime(SendDBCinfo))
                {
                    return false;
                }

                // Control-data mode allows at most 10 messages. Other modes except SendMode check
                // the total readable-signal count, and the 2000 cap is skipped during build tests
                // or when IsStartSearchBmsID is set. SendMode gets no count check.
                if (DBCShowMode==ShowMode.CtrlCanData)
                {
                    if (SendDBCinfo.messages.Count > 10)
                    {
                        MessageBox.Show(string.Format(Common.Resource.Resource2.SelectMsgCountUpper, SendDBCinfo.messages.Count, 10), Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else if (DBCShowMode!=ShowMode.SendMode)
                {//非发送模式下
                    //只检查总数，不包含周期是否一致
                    bool bCheckMaxCount = true;
                    if (_isBuildTest)
                    {
                        bCheckMaxCount = false;
                    }
                    else
                    {
                        bCheckMaxCount = !_sysConfig.sysSet.IsStartSearchBmsID;
                    }
                    if (!CheckSignalCount(SendDBCinfo, true, bCheckMaxCount))
                    {
                        return false;
                    }
                }

                SendDBCinfo.SetCanFd(checkBoxCanFD.Checked, checkBoxCanFdAccelerate.Checked);
                SendDBCinfo.DBCFilePath = DBCFilePath;
                SendDBCinfo.MsgChl = msgChl;
                SendDBCinfo.CommBaud = comboBoxBaud.Text;
                // Any box text other than the plain CAN item, including empty text, is stored as
                // the CANFD box.
                if (comboBoxCommBoxType.Text.Equals(Common.Resource.Resource.CanCommBox))
                {
                    SendDBCinfo.CommBoxType = (byte)DBC.CommunicationBox.ZlgUsrCAN;
                }
                else
                {
                    SendDBCinfo.CommBoxType = (byte)DBC.CommunicationBox.ZlgCANFD;
                }
                CanID = SendDBCinfo.CanID;
                // CheckErr returns blank text when the DBC passes. Any other text is shown and
                // rejects the result.
                string strErr = SendDBCinfo.CheckErr();
                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    MessageBox.Show(strErr);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 保存DBC
        /// </summary>
        /// <param name="bSaveAs"></param>
        /// <returns></returns>
        private bool OnDBCSave(bool bSaveAs)
        {
            // Returns true only after SaveDBC has run. A DBC with no readable signals is refused
            // before any dialog appears. The dialog is shown for Save As, for an empty path, or
            // for a path whose file no longer exists.
            try
            {
                //检查整个DBC的信号数量，为0则返回
                bool bCheckMaxCount = true;
                if (_isBuildTest)
                {
                    bCheckMaxCount = false;
                }
                else
                {
                    bCheckMaxCount = !_sysConfig.sysSet.IsStartSearchBmsID;
                }
                if (!CheckSignalCount(DBCView.dbcData, false, bCheckMaxCount))
                {
                    return false;
                }

                ///保存文件
                if (bSaveAs || string.IsNullOrWhiteSpace(txtBoxLoadFilePath.Text) || !System.IO.File.Exists(txtBoxLoadFilePath.Text))
                {
                    ///文件存在时获取文件类型
                    DBC.FileTypes fileTypeOld = Common.DBCitem.GetFileTypes(txtBoxLoadFilePath.Text);

                    // fileTypeOld was read from the current path before the dialog and is compared
                    // with the chosen name below. The starting folder follows the same BTS.ini
                    // entry as Open.
                    SaveFileDialog dlgSaveFile = new SaveFileDialog();
                    string strDefaultDir = Common.IniFile.ReadDocuments("BTS.ini", "DefaultDir", "DBC", "", 1024);
                    if (!string.IsNullOrWhiteSpace(strDefaultDir) && System.IO.Directory.Exists(strDefaultDir))
                    {
                        dlgSaveFile.InitialDirectory = strDefaultDir;
                    }
                    // The .xwdbc format is offered only when AllowEidtXWdbc is set.
                    if (_sysConfig.sysSet.AllowEidtXWdbc)
                    {
                        dlgSaveFile.Filter = "*.dbc|*.dbc|*.xwdbc|*.xwdbc";
                    }
                    else
                    {
                        dlgSaveFile.Filter = "*.dbc|*.dbc";
                    }
                    dlgSaveFile.Title = Common.Resource.Resource.save;
                    if (dlgSaveFile.ShowDialog() == DialogResult.OK)
                    {
                        DBC.FileTypes fileTypeNew = Common.DBCitem.GetFileTypes(dlgSaveFile.FileName);
                        // Saving an VALDANOR file as plain DBC drops parameters. Answering No
                        // cancels the whole save, and nothing is written.
                        if (fileTypeOld == DBC.FileTypes.XW && fileTypeNew == DBC.FileTypes.DBC)
                        {
                            if (MessageBox.Show(string.Format(Common.Resource.Resource1.DbcFileTypeChangeSaveLostPara, Common.Resource.Resource.auxChl), Common.Resource.Resource.tip, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                return false;
                            }
                        }
                        Common.IniFile.WriteDocuments("BTS.ini", "DefaultDir", "DBC", System.IO.Path.GetDirectoryName(dlgSaveFile.FileName));
                        DBCFilePath = dlgSaveFile.FileName;
                        txtBoxLoadFilePath.Text = DBCFilePath;
                        DBCFilePath = dlgSaveFile.FileName;
                    }
                    else
                    {
                        // Cancelling the dialog aborts the save and returns false.
                        return false;
                    }
                }

                //信息记录
                sbyte msgChl = 0;
                sbyte.TryParse(txtMsgChl.Text, out msgChl);
                // The top-panel settings are written into dbcData just before saving, so they
                // reach the file only through a save.
                DBCView.dbcData.SetCanFd(checkBoxCanFD.Checked, checkBoxCanFdAccelerate.Checked);
                DBCView.dbcData.DBCFilePath = DBCFilePath;
                DBCView.dbcData.MsgChl = msgChl;
                DBCView.dbcData.CommBaud = comboBoxBaud.Text;
                if (comboBoxCommBoxType.Text.Equals(Common.Resource.Resource.CanCommBox))
                {
                    DBCView.dbcData.CommBoxType = (byte)DBC.CommunicationBox.ZlgUsrCAN;
                }
                else
                {
                    DBCView.dbcData.CommBoxType = (byte)DBC.CommunicationBox.ZlgCANFD;
                }
                uint canID = 0;
                // An empty or unparsable CAN interface text is saved as 0.
                uint.TryParse(limitTextBoxCanID.Text, out canID);
                DBCView.dbcData.CanID = canID;

                DBCView.SaveDBC(DBCFilePath);
                // Only the file flag is cleared; isDbcChanged keeps its value.
                isDbcFileChanged = false;
                RefreshTitle();

                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        #region DBC处理

        /// <summary>
        /// 获取发送时的DBC
        /// </summary>
        /// <returns></returns>
        public bool GetSendDBC()
        {
            try
            {
                SendDBCinfo = new DBC();
                //选中的信息
                List<DbcView.Info> listSlelect = DBCView.listDBCViewInfo.FindAll(p => p.Select);
                // SendDBCinfo was replaced above, so any failure leaves a new, empty or partial
                // DBC there. An empty selection passes and yields a DBC with no messages.
                // Duplicate signal names are refused across the whole selection, not only within
                // one message: selecting "Speed" in two different messages fails.
                if (listSlelect != null && listSlelect.Count > 0)
                {
                    //选中的信号不允许重名
                    List<string> listSame = listSlelect.GroupBy(x => x.SignalName).Where(x => x.Count() > 1).Select(x => x.Key).ToList();
                    if (listSame != null && listSame.Count > 0)
                    {
                        string str = string.Format(Common.Resource.Resource1.SelectSignalExistsRepeat, string.Join(",", listSame));
                        Common.LogFile.LogHit(str);
                        MessageBox.Show(str);
                        return false;
                    }
                }

                Dictionary<int, List<int>> dicIndex = GetIndexFromInfo(listSlelect);
                if (!AddSelectDbc(dicIndex))
                {
                    string strErr = Common.Resource.Resource.SendDbcFailure;
                    Common.LogFile.LogHit(strErr);
                    MessageBox.Show(strErr);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 获报文下标和信号下标
        /// </summary>
        /// <param name="listSelect"></param>
        public Dictionary<int, List<int>> GetIndexFromInfo(List<DbcView.Info> listSelect)
        {
            // Maps each selected row to its message index in dbcData and the signal index inside
            // that message, grouped by message and in the order of listSelect. The last message
            // and signal found are cached, so consecutive rows from the same message skip the
            // message lookup. A row whose message or signal is not found is skipped and the cache
            // is reset.
            Dictionary<int, List<int>> dictionary = new Dictionary<int, List<int>>();
            try
            {
                int iMsgIndex = 0;
                int iSigIdx = 0;
                DBCMessage msgTemp = new DBCMessage();
                DBCSignal sigTemp = new DBCSignal();
                foreach (Info item in listSelect)
                {
                    if (!msgTemp.Equals(item))
                    {
                        // A new message resets the signal cache, so a signal from the previous
                        // message can never match.
                        sigTemp = new DBCSignal();
                        if (!DBCView.dbcData.GetMessageIndex(item, out iMsgIndex))
                        {
                            msgTemp = new DBCMessage();
                            continue;
                        }
                        msgTemp = DBCView.dbcData.messages[iMsgIndex];
                    }
                    if (!sigTemp.Equals(item))
                    {
                        if (!msgTemp.GetSignalIndex(item, out iSigIdx))
                        {
                            sigTemp = new DBCSignal();
                            continue;
                        }
                        sigTemp = msgTemp.vSignals[iSigIdx];
                    }

                    if (!dictionary.ContainsKey(iMsgIndex))
                    {
                        dictionary[iMsgIndex] = new List<int>() { iSigIdx };
                    }
                    else
                    {
                        dictionary[iMsgIndex].Add(iSigIdx);
                    }

                }
                return dictionary;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return dictionary;
            }
        }

        /// <summary>
        /// 创建发送时的DBC
        /// </summary>
        /// <param name="dicIndex"></param>
        public bool AddSelectDbc(Dictionary<int, List<int>> dicIndex)
        {
            try
            {
                // Starts from a clone of the whole DBC so its settings are kept. It then refills
                // the messages with clones that hold only the chosen signals, in the order of
                // dicIndex.
                SendDBCinfo = DBCView.dbcData.Clone();
                SendDBCinfo.messages.Clear();
                foreach (var item in dicIndex)
                {
                    var orgMsg = DBCView.dbcData.messages[item.Key];
                    var tempMsg = orgMsg.Clone();
                    tempMsg.vSignals.Clear();
                    tempMsg.DataSigIndex = 0;
                    foreach (var idx in item.Value)
                    {
                        tempMsg.vSignals.Add(orgMsg.vSignals[idx].Clone());
                        // DataSigIndex records which original signal positions were taken, one bit
                        // per index. Choosing signals 0 and 3 gives binary 1001, which is 9.
                        tempMsg.DataSigIndex |= ((ulong)1 << idx);
                    }
                    SendDBCinfo.messages.Add(tempMsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 检查CAN节点号
        /// 节点为0并且DBC还有选中的帧，那么提示错误对话框
        /// </summary>
        /// <param name="SendDBCinfo"></param>
        /// <param name="TextBoxCanID"></param>
        /// <returns></returns>
        public static bool CheckCAN(DBC SendDBCinfo, string TextBoxCanID)
        {
            // Text that does not parse, such as an empty string or "abc", counts as 0. An
            // interface of 0 is refused only when the DBC has messages and sendType is CAN.
            // Otherwise the parsed value is written into the DBC's CanID.
            try
            {
                uint canID = 0;
                uint.TryParse(TextBoxCanID, out canID);
                if (canID == 0 && SendDBCinfo.messages.Count > 0 && SendDBCinfo.sendType == DBC.Type.CAN)
                {
                    string strErr = Common.Resource.Resource.CanIDNoSet;
                    Common.LogFile.LogHit(strErr);
                    MessageBox.Show(strErr, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                SendDBCinfo.CanID = canID;
                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 单个报文下的信号周期必须一致
        /// </summary>
        /// <param name="SendDBCinfo"></param>
        /// <returns></returns>
        public static bool CheckCycleTime(DBC SendDBCinfo)
        {
            try
            {
                // Only signals that are not Read take part, so the read signals of a message may
                // have any cycles.
                foreach (DBCMessage msg in SendDBCinfo.messages)
                {
                    // Write signals with cycles 100, 100 and 200 give two distinct values and
                    // fail. A message with no write signals gives none and passes.
                    var listSigCycle = msg.vSignals.Where(p => p.ReadWrite != DBC.ReadWrite.Read).Select(p => p.CycleTime).ToList().Distinct().ToList();
                    if (listSigCycle.Count > 1)
                    {
                        string strTemp = string.Format(Common.Resource.Resource1.SameCycleTime, msg.Name);
                        Common.LogFile.LogHit(strTemp);
                        MessageBox.Show(strTemp, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 检查DBC的信号总数
        /// 发送时不能大于2000，保存时不能为0
        /// </summary>
        /// <param name="DBCinfo"></param>
        /// <returns></returns>
        public static bool CheckSignalCount(DBC DBCinfo, bool bSend = true, bool bCheckMaxCount = true)
        {
            // Counts readable signals with GetReadCount. For sending, more than 2000 fails unless
            // bCheckMaxCount is false, so 2000 passes and 2001 fails. For saving, only a count of
            // 0 fails.
            try
            {
                //记录DBC可读的信号总数
                int count = DBCinfo.GetReadCount();
                if (bSend)
                {
                    if (count > 2000 && bCheckMaxCount)
                    {
                        string strErr = string.Format(Common.Resource.Resource2.CheckSigCount, count, 2000);
                        Common.LogFile.LogHit(strErr);
                        MessageBox.Show(strErr, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    if (count == 0)
                    {
                        string strErr = string.Format(Common.Resource.Resource1.SigCount, count);
                        Common.LogFile.LogHit(strErr);
                        MessageBox.Show(strErr, Common.Resource.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 检查DBC中信号是否重名，当前直接返回true
        /// </summary>
        /// <param name="DBCinfo"></param>
        /// <returns></returns>
        public static bool CheckRepeatSignalName(DBC DBCinfo)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        #endregion DBC处理
        #region 保存处理

        //检查整个DBC,是否编辑过(且未保存) 
        //路径为.arxml,或为xwdbc但不允许编辑时直接返回
        //否则询问是否保存,可保存时保存,否则另存为
        private bool CheckDBCSave()
        {
            ///改变即需要保存
            if (isDbcFileChanged)
            {
                // Without a path nothing is known about the file type, so the user is always
                // asked.
                if (!string.IsNullOrWhiteSpace(DBCFilePath))
                {
                    DBC.FileTypes fileType = Common.DBCitem.GetFileTypes(DBCFilePath);
                    // ARXML files, and VALDANOR files when editing them is not allowed, return true
                    // without asking. Their unsaved edits are then dropped.
                    if (fileType == DBC.FileTypes.ARXML)
                    {
                        return true;
                    }
                    else if (fileType == DBC.FileTypes.XW && !_sysConfig.sysSet.AllowEidtXWdbc)
                    {
                        return true;
                    }
                }

                ///含有未保存的修改
                if (MessageBox.Show(Common.Resource.Resource.dbcFileChangedSave, Common.Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Answering No returns true, and the close, New or Open goes ahead with the
                    // edits dropped. Answering Yes returns the save result, so a failed or
                    // cancelled save stops the caller.
                    if (IsEnableSave)
                    {
                        // OnDBCSave(false) still opens the save dialog when the path is empty or
                        // the file is missing.
                        return OnDBCSave(false);
                    }
                    else
                    {
                        return OnDBCSave(true);
                    }
                }
                return true;
            }
            else
            {
                return true;
            }
        }

        public bool IsEnableSave
        {
            // True for an empty path. False for ARXML files, and for XW files when AllowEidtXWdbc
            // is off. RefreshTitle passes this to the host, and CheckDBCSave uses it to choose
            // between save and save-as.
            get
            {
                //路径为空
                if (string.IsNullOrWhiteSpace(DBCFilePath))
                {
                    return true;
                }
                DBC.FileTypes fileType = Common.DBCitem.GetFileTypes(DBCFilePath);
                if (fileType == DBC.FileTypes.ARXML)
                {
                    return false;
                }
                else if (fileType == DBC.FileTypes.XW && !_sysConfig.sysSet.AllowEidtXWdbc)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion 保存
    }
}
