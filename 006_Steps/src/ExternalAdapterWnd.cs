/*
 * Edits an external adapter configuration held in _allPlc: it loads and saves the configuration as
 * indented JSON, shows it in base-field controls and grids, and sends it to a chosen device. The
 * grids are filled on demand. GetGridList maps each grid to its backing list, and
 * CellValueNeeded/CellValuePushed read and write item fields by reflection, using each column's
 * DataPropertyName. Switching nodes in _wnd first copies the controls into the PLC being left
 * (GetPlcBaseValue), then shows the new one (SetPlcBaseValue). While code fills controls,
 * _isLoading is set so change events are ignored; otherwise edits set _isChanged, shown as a
 * trailing '*' in the title. btnOk_Click checks the device and its channels, saves or validates,
 * sends the JSON, restarts the device and stores the configuration in MySql.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CommonCtrl;

using Common;

using Microsoft.WindowsAPICodePack.Dialogs;

using Newtonsoft.Json;

namespace Steps
{
    public partial class  ExternalAdapterWnd : FormEx
    {
        #region 窗口
        /// <summary>
        /// Client passed in by the caller; used to list devices and channels, send the
        /// configuration and request the restart.
        /// </summary>
        private Network.Client _currClient;
        /// <summary>
        /// The whole configuration being edited. Open replaces it, and every grid's rows come from
        /// its lists.
        /// </summary>
        private AdapterAllPlc _allPlc = new AdapterAllPlc();
        /// <summary>
        /// Node currently selected in _wnd, and its PLC in the next field; both are null when
        /// nothing is selected, and GetPlcBaseValue writes into this node's PLC.
        /// </summary>
        private AdapterPlcTreeWnd.PlcNode _currPlcNode;
        private AdapterPlc _currPlc;
        /// <summary>
        /// Function items whose sub-item lists fill the read and write collection grids; set to
        /// null when they are no longer in their list.
        /// </summary>
        private AdapterAllPlc.ReadFunItem _currReadFunItem;
        private AdapterAllPlc.WriteFunItem _currWriteItem;
        /// <summary>
        /// Error window kept between clicks and reused until it is disposed.
        /// </summary>
        private AdapterErrWnd _adapterErrWnd;
        /// <summary>
        /// 可选的设备(类型, 设备号), 与设备下拉框的项一一对应
        /// </summary>
        private List<Tuple<DevType.type, ushort>> _listDev = new List<Tuple<DevType.type, ushort>>();
        /// <summary>
        /// Target chosen in btnOk_Click; type 0 with ID 0 means no device was chosen.
        /// </summary>
        private DevType.type _deviceType;
        private ushort _devID;
        /// <summary>
        /// Path of the last opened or saved file; while it is empty, Save asks for a file name.
        /// </summary>
        private string _filePath = string.Empty;
        /// <summary>
        /// True while code fills controls, so their change events do not mark the configuration as
        /// edited.
        /// </summary>
        private bool _isLoading = false;
        private bool _isChanged = false;

        public ExternalAdapterWnd(Network.Client client)
        {
            _currClient = client;
            InitializeComponent();
            Icon = ProgramImage.Icon;
        }

        /// <summary>
        /// _isLoading covers filling the combo boxes and selecting the first device, so neither
        /// counts as an edit; SetAdapterInfo then shows the current configuration and resets
        /// _isChanged.
        /// </summary>
        private void ExternalAdapterWnd_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            foreach (AdapterEnum.ProtocolTypes t in AdapterEnum.DefaultProtocolTypes)
                comboBoxProtoType.Items.Add(AdapterEnum.Text(t));
            foreach (AdapterEnum.CommTypes t in AdapterEnum.DefaultCommTypes)
                comboBoxComType.Items.Add(AdapterEnum.Text(t));
            foreach (AdapterEnum.Types t in AdapterEnum.DefaultTypes)
                comboBoxCSType.Items.Add(AdapterEnum.Text(t));
            foreach (AdapterEnum.LogicTypes t in AdapterEnum.DefaultLogicTypes)
                comboBoxLogicType.Items.Add(AdapterEnum.Text(t));
            foreach (Device dev in _currClient.LookForAllDev())
            {
                // _listDev is filled in step with the combo box items, so item i of the combo box
                // is _listDev[i]; btnOk_Click depends on this.
                _listDev.Add(new Tuple<DevType.type, ushort>(dev.DevType, dev.DevID));
                comboBoxSelectDev.Items.Add(string.Format("{0}-{1}", dev.DevType, dev.DevID));
            }
            if (comboBoxSelectDev.Items.Count > 0)
                comboBoxSelectDev.SelectedIndex = 0;
            _isLoading = false;
            SetAdapterInfo();
            RefreshTitle();
        }

        /// <summary>
        /// 容器内的输入控件全部清空
        /// </summary>
        private void ClearControlValue(Control parent)
        {
            // Text boxes are emptied and combo boxes lose their selection; any other control is
            // recursed into, so a control without children is left unchanged.
            foreach (Control c in parent.Controls)
            {
                if (c is TextBox)
                    c.Text = string.Empty;
                else if (c is ComboBox)
                    ((ComboBox)c).SelectedIndex = -1;
                else
                    ClearControlValue(c);
            }
        }

        private void SetPlcBaseDefaultCtrolValue()
        {
            // Defaults come from a newly constructed AdapterPlc, so they follow whatever that
            // class initialises.
            AdapterPlc def = new AdapterPlc();
            comboBoxProtoType.Text = AdapterEnum.Text(def.ProtoType);
            comboBoxComType.Text = AdapterEnum.Text(def.CommType);
            comboBoxCSType.Text = AdapterEnum.Text(def.Type);
            comboBoxLogicType.Text = AdapterEnum.Text(def.ErrJudgeLogic.LogicType);
            txtErrMax.Text = def.ErrJudgeLogic.ErrMax;
        }

        private void SetToolTip(string tip)
        {
            // The same tip goes on both the logic type combo box and the error maximum box, so
            // either one explains the selected logic.
            toolTip1.SetToolTip(comboBoxLogicType, tip);
            toolTip1.SetToolTip(txtErrMax, tip);
        }

        /// <summary>
        /// 两种逻辑都用错误次数上限(提示说明是连续还是累计的次数)
        /// </summary>
        private void SetLogicTypeControlVisible(AdapterEnum.LogicTypes t)
        {
            flowLayoutPanelErrMax.Visible = true;
        }

        private void SetLogicTypeControlValue(AdapterPlc.ErrLogic logic)
        {
            txtErrMax.Text = logic.ErrMax;
        }

        private void GetLogicTypeControlValue(AdapterPlc.ErrLogic logic)
        {
            // With no logic object, nothing is written, and the PLC keeps a null ErrJudgeLogic.
            if (logic == null)
                return;
            logic.LogicType = AdapterEnum.GetLogicTypes(comboBoxLogicType.Text);
            logic.ErrMax = txtErrMax.Text;
        }

        private void comboBoxLogicType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tip and panel follow the new selection first; the change is then counted only
            // when not loading.
            AdapterEnum.LogicTypes t = AdapterEnum.GetLogicTypes(comboBoxLogicType.Text);
            SetToolTip(AdapterEnum.TipText(t));
            SetLogicTypeControlVisible(t);
            ValueChanged();
        }

        /// <summary>
        /// 容器内的控件(含子容器)可用与否; 分组框标题行上的勾选框是整组的开关, 不变
        /// </summary>
        public static void SetControlEnable(Control parent, bool bEnable)
        {
            foreach (Control c in parent.Controls)
            {
                if (parent is GroupBox && c is CheckBox && c.Top == 0)
                    continue;
                // A container is recursed into rather than switched itself, so it stays enabled
                // while its leaf controls change.
                if (c.HasChildren)
                    SetControlEnable(c, bEnable);
                else
                    c.Enabled = bEnable;
            }
        }

        /// <summary>
        /// 保存到文件(JSON); 没有文件名或另存为时先选文件. 取消或失败为 false
        /// </summary>
        private bool OnSave(bool bSaveAs)
        {
            try
            {
                // Pending control and grid edits are pulled into _allPlc first, so the file
                // matches what is on screen.
                GetAdapterInfo();
                string path = _filePath;
                // Save As, or a missing path, opens the dialog; cancelling returns false and
                // leaves _filePath and _isChanged untouched.
                if (bSaveAs || string.IsNullOrWhiteSpace(path))
                {
                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.Filter = "*.json|*.json";
                    if (dlg.ShowDialog() != DialogResult.OK)
                        return false;
                    path = dlg.FileName;
                }
                System.IO.File.WriteAllText(path, JsonConvert.SerializeObject(_allPlc, Formatting.Indented), System.Text.Encoding.UTF8);
                // The path is recorded and the changed flag cleared only after the write succeeds,
                // so a failed write keeps the old title and state.
                _filePath = path;
                _isChanged = false;
                RefreshTitle();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure in reading controls, the dialog or the write is logged, shown to the
                // user, and reported as false.
                LogFile.LogErr(ex.ToString());
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        private void toolStripMenuItemOpen_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "*.json|*.json";
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                // The file is read as UTF-8 JSON into a new AdapterAllPlc; _allPlc is replaced
                // only after this succeeds and the result is not null.
                AdapterAllPlc allPlc = JsonConvert.DeserializeObject<AdapterAllPlc>(System.IO.File.ReadAllText(dlg.FileName, System.Text.Encoding.UTF8));
                if (allPlc == null)
                {
                    MessageBox.Show(Common.Resource.Resource.loadFailed);
                    return;
                }
                _allPlc = allPlc;
                _filePath = dlg.FileName;
                // SetAdapterInfo redraws every grid and clears _isChanged, so a freshly opened
                // file shows no '*'.
                SetAdapterInfo();
                RefreshTitle();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }

        private void toolStripMenuItemSave_Click(object sender, EventArgs e)
        {
            OnSave(false);
        }

        private void toolStripMenuItemSaveAs_Click(object sender, EventArgs e)
        {
            OnSave(true);
        }

        private void _wnd_BeforeCurrNodeChange(object sender, EventArgs e)
        {
            // Runs while _currPlc still refers to the node being left, so the control values are
            // saved into that PLC before the controls are overwritten.
            GetPlcBaseValue();
        }

        private void _wnd_CurrNodeChanged(object sender, EventArgs e)
        {
            // The previous flag is saved and restored rather than cleared, so a call made during a
            // larger load does not end that load's suppression early.
            bool tempIsLoading = _isLoading;
            _isLoading = true;
            _currPlcNode = _wnd.CurrNode;
            _currPlc = _currPlcNode == null ? null : _currPlcNode.Plc;
            SetPlcBaseValue();
            RefreshBarRightText();
            // 协议改变会清掉功能, 功能表按现有的重取
            dataGridViewFunRead.RowCount = 0;
            // Resetting RowCount to 0 and back makes the grid request every cell again, even when
            // the count is unchanged.
            dataGridViewFunRead.RowCount = _allPlc.ReadFuns.ListReadFunItem.Count;
            dataGridViewFunWrite.RowCount = 0;
            dataGridViewFunWrite.RowCount = _allPlc.WriteFuns.ListWriteFunItem.Count;
            // A selected function item that has been removed from its list is dropped, so the
            // collection grid does not show a stale sub-list.
            if (!_allPlc.ReadFuns.ListReadFunItem.Contains(_currReadFunItem))
                _currReadFunItem = null;
            if (!_allPlc.WriteFuns.ListWriteFunItem.Contains(_currWriteItem))
                _currWriteItem = null;
            RefreshFunRead();
            RefreshFunWrite();
            _isLoading = tempIsLoading;
        }

        /// <summary>
        /// 各表显示的列表; 表列的 DataPropertyName 为项的字段名
        /// </summary>
        private System.Collections.IList GetGridList(object grid)
        {
            if (grid == dataGridViewFunRead) return _allPlc.ReadFuns.ListReadFunItem;
            if (grid == dataGridViewFunWrite) return _allPlc.WriteFuns.ListWriteFunItem;
            if (grid == dataGridViewProtects) return _allPlc.ListProtectItem;
            if (grid == dataGridViewThirdSysInfo) return _allPlc.ListUploadInfo;
            // The collection grids have no list when no function item is selected; add and delete
            // then do nothing on them.
            if (grid == dataGridViewFunReadCollection) return _currReadFunItem == null ? null : _currReadFunItem.ListReadItem;
            if (grid == dataGridViewFunWriteCollection) return _currWriteItem == null ? null : _currWriteItem.ListWriteItem;
            return null;
        }

        /// <summary>
        /// 表中一格对应的项及列的字段名; 行不在列表中时为 null
        /// </summary>
        private object GetGridItem(object grid, int rowIndex, int colIndex, out string prop)
        {
            // For example, row 2 of the read function grid gives ListReadFunItem[2] and that
            // column's DataPropertyName; a header row (-1) or a row past the end gives null with
            // prop null.
            prop = null;
            System.Collections.IList list = GetGridList(grid);
            if (list == null || rowIndex < 0 || rowIndex >= list.Count || colIndex < 0)
                return null;
            prop = ((DataGridView)grid).Columns[colIndex].DataPropertyName;
            return list[rowIndex];
        }

        private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            string prop;
            object item = GetGridItem(sender, e.RowIndex, e.ColumnIndex, out prop);
            if (item == null)
                return;
            // The Index column is not a field: row 0 shows 1, row 1 shows 2, and so on.
            if (prop == "Index")
            {
                e.Value = e.RowIndex + 1;
            }
            else if (prop == "Format")
            {
                // The Format field holds an InsertDataFormat, which is shown as the text of its
                // DataType.
                e.Value = AdapterEnum.Text(((InsertDataFormat)item.GetType().GetField(prop).GetValue(item)).DataType);
            }
            else if (prop == "Crc")
            {
                // The Crc column exists only on write function items; it shows the CRC type when
                // IsCrc is set and "-" otherwise.
                AdapterCrc crc = ((AdapterAllPlc.WriteFunItem)item).Crc;
                e.Value = crc.IsCrc ? AdapterEnum.Text(crc.CrcType) : "-";
            }
            else if (!string.IsNullOrEmpty(prop))
            {
                // Any other non-empty column name must be a public field of the item, and its raw
                // value is shown.
                e.Value = item.GetType().GetField(prop).GetValue(item);
            }
        }

        private void dataGridView_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            string prop;
            object item = GetGridItem(sender, e.RowIndex, e.ColumnIndex, out prop);
            // Only string fields are written back, so cells such as Index, Format and Crc are
            // never set here; a null cell value is stored as an empty string.
            System.Reflection.FieldInfo field = item == null || string.IsNullOrEmpty(prop) ? null : item.GetType().GetField(prop);
            if (field != null && field.FieldType == typeof(string))
            {
                field.SetValue(item, e.Value == null ? string.Empty : e.Value.ToString());
                ValueChanged();
            }
        }

        /// <summary>
        /// 数据格式与校验列的按钮打开各自的设置窗口
        /// </summary>
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string prop;
            object item = GetGridItem(sender, e.RowIndex, e.ColumnIndex, out prop);
            if (item == null)
                return;
            // The item's DataContentType goes into the dialog and is copied back onto the returned
            // format, so the format keeps the item's content type; the field is replaced only on
            // OK with IsChanged.
            if (prop == "Format")
            {
                System.Reflection.FieldInfo field = item.GetType().GetField(prop);
                InsertDataFormat format = (InsertDataFormat)field.GetValue(item);
                InsertDataFormatWnd wnd = new InsertDataFormatWnd();
                wnd.DataContentType = format.DataContentType;
                wnd.InsertFormat = format;
                if (wnd.ShowDialog() == DialogResult.OK && wnd.IsChanged)
                {
                    wnd.InsertFormat.DataContentType = format.DataContentType;
                    field.SetValue(item, wnd.InsertFormat);
                    ValueChanged();
                }
            }
            else if (prop == "Crc")
            {
                // The CRC dialog edits the write function's Crc, which is replaced only when the
                // dialog returns OK and reports a change.
                AdapterAllPlc.WriteFunItem fun = (AdapterAllPlc.WriteFunItem)item;
                AdapterCrcWnd wnd = new AdapterCrcWnd();
                wnd.CrcInfo = fun.Crc;
                if (wnd.ShowDialog() == DialogResult.OK && wnd.IsChanged)
                {
                    fun.Crc = wnd.CrcInfo;
                    ValueChanged();
                }
            }
            ((DataGridView)sender).InvalidateRow(e.RowIndex);
        }

        private void dataGridViewFunRead_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewCell cell = dataGridViewFunRead.CurrentCell;
            // A cell outside the list gives no current item; RefreshFunRead then empties the
            // collection grid.
            _currReadFunItem = cell != null && cell.RowIndex < _allPlc.ReadFuns.ListReadFunItem.Count ? _allPlc.ReadFuns.ListReadFunItem[cell.RowIndex] : null;
            RefreshFunRead();
        }

        private void dataGridViewFunWrite_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewCell cell = dataGridViewFunWrite.CurrentCell;
            _currWriteItem = cell != null && cell.RowIndex < _allPlc.WriteFuns.ListWriteFunItem.Count ? _allPlc.WriteFuns.ListWriteFunItem[cell.RowIndex] : null;
            RefreshFunWrite();
        }

        /// <summary>
        /// 右键菜单: 在所在表的列表末尾加一项; 功能项属于当前外部设备, 带它的默认功能码
        /// </summary>
        private void toolStripMenuItemAdd_Click(object sender, EventArgs e)
        {
            // SourceControl is the grid the context menu was opened on; other controls, or a
            // collection grid with no current function item, give no list and nothing is added.
            DataGridView grid = contextMenuStripGrid.SourceControl as DataGridView;
            System.Collections.IList list = GetGridList(grid);
            if (list == null)
                return;
            // The new item's type is the list's generic argument, so each list must be a generic
            // List of a type with a parameterless constructor.
            object item = Activator.CreateInstance(list.GetType().GetGenericArguments()[0]);
            // New function items belong to the selected PLC, taking its name and its read or write
            // function code; with no PLC selected they keep their defaults.
            if (item is AdapterAllPlc.ReadFunItem && _currPlc != null)
            {
                ((AdapterAllPlc.ReadFunItem)item).PlcName = _currPlc.Name;
                ((AdapterAllPlc.ReadFunItem)item).FunCode = _currPlc.ReadFunCode;
            }
            else if (item is AdapterAllPlc.WriteFunItem && _currPlc != null)
            {
                ((AdapterAllPlc.WriteFunItem)item).PlcName = _currPlc.Name;
                ((AdapterAllPlc.WriteFunItem)item).FunCode = _currPlc.WriteFunCode;
            }
            list.Add(item);
            // Raising RowCount to the new count shows the appended row at the end.
            grid.RowCount = list.Count;
            ValueChanged();
        }

        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            DataGridView grid = contextMenuStripGrid.SourceControl as DataGridView;
            System.Collections.IList list = GetGridList(grid);
            // Nothing is removed without a current cell inside the list.
            if (list == null || grid.CurrentCell == null || grid.CurrentCell.RowIndex >= list.Count)
                return;
            list.RemoveAt(grid.CurrentCell.RowIndex);
            // RowCount is reset to 0 and set again so every remaining row after the removed one is
            // fetched again.
            grid.RowCount = 0;
            grid.RowCount = list.Count;
            // For function grids, the current item is recomputed so the collection grid stops
            // showing the sub-items of the removed function.
            if (grid == dataGridViewFunRead)
                dataGridViewFunRead_CurrentCellChanged(grid, EventArgs.Empty);
            else if (grid == dataGridViewFunWrite)
                dataGridViewFunWrite_CurrentCellChanged(grid, EventArgs.Empty);
            ValueChanged();
        }
        #endregion

        #region 公用程序
        private void SetPlcBaseValue()
        {
            try
            {
                // With no PLC, panel1 is cleared and then refilled with the AdapterPlc defaults,
                // so the combo boxes still show valid choices.
                if (_currPlcNode == null || _currPlcNode.Plc == null)
                {
                    ClearControlValue(panel1);
                    SetPlcBaseDefaultCtrolValue();
                    return;
                }

                comboBoxProtoType.Text = Common.AdapterEnum.Text(_currPlcNode.Plc.ProtoType);
                comboBoxComType.Text = Common.AdapterEnum.Text(_currPlcNode.Plc.CommType);
                comboBoxCSType.Text = Common.AdapterEnum.Text(_currPlcNode.Plc.Type);

                txtIP.Text = _currPlcNode.Plc.Ip;
                txtPort.Text = _currPlcNode.Plc.Port;
                txtDevAddr.Text = _currPlcNode.Plc.DevAddr;
                txtFrameCommInterval.Text = _currPlcNode.Plc.FrameCommInterval;
                txtCommTimeout.Text = _currPlcNode.Plc.CommTimeout;
                txtRepeactReadNum.Text = _currPlcNode.Plc.RepeatReadNum;

                // When ErrJudgeLogic is null, SEVERITY with an error maximum of 10 is shown;
                // nothing is written to the PLC until GetPlcBaseValue runs.
                Common.AdapterEnum.LogicTypes eLogicType = Common.AdapterEnum.LogicTypes.SEVERITY;
                if (_currPlc.ErrJudgeLogic != null)
                {
                    eLogicType = _currPlcNode.Plc.ErrJudgeLogic.LogicType;
                    comboBoxLogicType.Text = Common.AdapterEnum.Text(eLogicType);
                    SetToolTip(Common.AdapterEnum.TipText(eLogicType));

                    SetLogicTypeControlVisible(eLogicType);
                    SetLogicTypeControlValue(_currPlcNode.Plc.ErrJudgeLogic);
                }
                else
                {
                    comboBoxLogicType.Text = Common.AdapterEnum.Text(eLogicType);
                    SetToolTip(Common.AdapterEnum.TipText(eLogicType));
                    SetLogicTypeControlVisible(eLogicType);
                    txtErrMax.Text = "10";//默认10
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the controls may then be partly filled.
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void GetPlcBaseValue()
        {
            try
            {
                // With no current PLC there is nothing to write into, so the control values are
                // dropped.
                if (_currPlc == null)
                {
                    return;
                }

                // Combo box text is mapped back to enum values through AdapterEnum; text fields
                // are stored as typed, without any parsing.
                _currPlcNode.Plc.ProtoType = Common.AdapterEnum.GetProtocolTypes(comboBoxProtoType.Text);
                _currPlcNode.Plc.CommType = Common.AdapterEnum.GetCommTypes(comboBoxComType.Text);
                _currPlcNode.Plc.Type = Common.AdapterEnum.GetTypes(comboBoxCSType.Text);

                _currPlcNode.Plc.Ip = txtIP.Text;
                _currPlcNode.Plc.Port = txtPort.Text;
                _currPlcNode.Plc.DevAddr = txtDevAddr.Text;
                _currPlcNode.Plc.FrameCommInterval = txtFrameCommInterval.Text;
                _currPlcNode.Plc.CommTimeout = txtCommTimeout.Text;
                _currPlcNode.Plc.RepeatReadNum = txtRepeactReadNum.Text;
                // The logic type and error maximum are written only if the PLC already has an
                // ErrJudgeLogic object.
                GetLogicTypeControlValue(_currPlcNode.Plc.ErrJudgeLogic);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        #endregion

        #region 协议类型下拉框选择改变事件
        private void comboBoxProtoType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (_currPlcNode == null)
                {
                    return;
                }

                // Only a type that differs from the PLC's stored type starts the change, because
                // it clears the PLC's function lists and the user must confirm.
                Common.AdapterEnum.ProtocolTypes eProtoType = Common.AdapterEnum.GetProtocolTypes(comboBoxProtoType.Text);
                if (eProtoType != _currPlcNode.Plc.ProtoType)
                {
                    if (MessageBox.Show(Common.Resource.Resource.AdapterPlcProtocolChangeClearList, 
                        Common.Resource.Resource.tip,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // IsCustomChange chooses between the custom change path and the function
                        // type change path; in both, the PLC is updated before _wnd is told to
                        // refresh.
                        if (_currPlcNode.Plc.IsCustomChange(eProtoType))
                        {
                            _currPlcNode.Plc.ProtoType = eProtoType;
                            _currPlcNode.Plc.CustomChange(eProtoType);
                            _wnd.CustomChange();
                        }
                        else
                        {
                            _currPlcNode.Plc.ProtoType = eProtoType;
                            _currPlcNode.Plc.FunTypeChange(eProtoType);
                            _wnd.SetFunType();
                        }
                        // SetCurrNode re-selects the node in _wnd, and the grids follow from its
                        // node events.
                        _wnd.SetCurrNode();
                        ValueChanged();
                    }
                    else
                    {
                        // On No, the combo box is set back to the stored type; if that raises this
                        // handler again, the types match and no prompt appears.
                        comboBoxProtoType.Text = Common.AdapterEnum.Text(_currPlcNode.Plc.ProtoType);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        #region 程序控件响应
        private void ValueChanged()
        {
            // Edits made while code is filling controls do not count, so loading a file or
            // switching nodes never adds the '*'.
            if (_isLoading)
            {
                return;
            }

            _isChanged = true;
            RefreshTitle();
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            // Has the same effect as ValueChanged; wired to the text boxes' TextChanged events.
            if (_isLoading)
            {
                return;
            }

            _isChanged = true;
            RefreshTitle();
        }
        #endregion

        #region 按钮事件
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled while the checks and sending run, and every exit path,
                // including the catch block, enables it again.
                btnOK.Enabled = false;

                // The level sync timeout is read here, outside GetAdapterInfo, so it reaches
                // _allPlc only through this button.
                _allPlc.LevSyncTimeout = txtLevSyncTimeout.Text;

                _deviceType = 0;
                _devID = 0;
                // The index is checked against _listDev, whose entries match the combo box items
                // one to one.
                if (comboBoxSelectDev.SelectedIndex >= 0 && _listDev.Count > comboBoxSelectDev.SelectedIndex)
                {
                    int iIndex = comboBoxSelectDev.SelectedIndex;
                    _deviceType = _listDev[iIndex].Item1;
                    _devID = _listDev[iIndex].Item2;
                }

                // Type 0 with ID 0 counts as no selection, as does blank combo box text.
                if ((_deviceType == 0 && _devID == 0) || string.IsNullOrWhiteSpace(comboBoxSelectDev.Text))
                {
                    MessageBox.Show(Common.Resource.Resource.NoSelectDevice);
                    btnOK.Enabled = true;
                    return;
                }
                Device dev = _currClient.LookForDev(_deviceType, _devID);
                // Sending needs the device to be online, to have the adapter function enabled, and
                // the client to allow adapters, in that order; each failure shows its own message.
                if (!dev.IsOnline)
                {
                    MessageBox.Show(Common.Resource.Resource.devOffline);
                    btnOK.Enabled = true;
                    return;
                }

                if (!dev.EnableAdapterFun)
                {
                    MessageBox.Show(Common.Resource.Resource.EnableSendAdapterFileToZwj);
                    btnOK.Enabled = true;
                    return;
                }

                if (!_currClient.AllowAdapter)
                {
                    MessageBox.Show(Common.Resource.Resource.AllowSendAdapterFileToZwj);
                    btnOK.Enabled = true;
                    return;
                }
                //是否运行中
                List<Channel> listChl = _currClient.LookForChls(_deviceType, _devID);
                // Any running channel of the device blocks sending.
                bool bRunning = false;
                if(listChl != null && listChl.Count> 0)
                {
                    if (listChl.FindIndex(p => p.IsRunning) != -1)
                    {
                        bRunning = true;
                    }
                }

                List<AdapterMapItem> listAdapterMap = MySql.GetListAdapterMapItem(_currClient.SvrIP, listChl);
                // With nothing running, channels covered by a configured map item are checked too;
                // one whose work type passes WorkType.AllowContinue also blocks sending.
                if(bRunning == false && listAdapterMap != null && listAdapterMap.Count > 0)
                {
                    int iCount = listAdapterMap.Count;
                    for (int iIndex = 0; iIndex < iCount; iIndex++)
                    {
                        AdapterMapItem mapItem = listAdapterMap[iIndex];
                        //已经配置外部适配器才检测
                        if (mapItem.HaveValue())
                        {
                            int iChl = listChl.FindIndex(p => p.DevUid == mapItem.DevUid
                            && p.UnitID == mapItem.UnitID && p.ChlID == mapItem.ChlID);
                            if (iChl != -1 && WorkType.AllowContinue(listChl[iChl].WorkTypee))
                            {
                                bRunning = true;
                                break;
                            }
                        }
                    }
                }

                if(bRunning)
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource2.ChlRunNotAllowSendAdapterFile,
                        _deviceType, _devID), Common.Resource.Resource.tip, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnOK.Enabled = true;
                    return;
                }

                // Unsaved edits are saved instead of validated; the parameter check runs only when
                // nothing changed since the last save or load.
                if (_isChanged)
                {
                    OnSave(false);
                }
                else
                {
                    List<AdapterErr> listErrDesc = new List<AdapterErr>();
                    // CheckingParam fills listErrDesc; a true result with entries shows them in
                    // the reused error window and stops, and a false result means the check itself
                    // failed.
                    if (_allPlc.CheckingParam(listErrDesc))
                    {
                        if(listErrDesc.Count > 0)
                        {
                            bool bHave = false;
                            if (_adapterErrWnd == null || _adapterErrWnd.IsDisposed)
                            {
                                _adapterErrWnd = new AdapterErrWnd();
                                bHave = true;
                            }
                            _adapterErrWnd.ShowErr(listErrDesc, this, bHave);
                            btnOK.Enabled = true;
                            return;
                        }
                        else
                        {
                            // A clean check closes any error window still open from an earlier
                            // attempt.
                            if (_adapterErrWnd != null && !_adapterErrWnd.IsDisposed)
                            {
                                _adapterErrWnd.Close();
                            }
                        }
                    }
                    else
                    {
                        listErrDesc.Add(new AdapterErr(Common.Resource.Resource.CheckParamException));
                        AdapterErrWnd wnd = new AdapterErrWnd();
                        wnd.ShowDialog();
                        btnOK.Enabled = true;
                        return;
                    }
                }

                // The user must confirm, since the device is restarted after the file is sent.
                if (MessageBox.Show(Common.Resource.Resource.SendAdapterFileRestart, Common.Resource.Resource.tip, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    btnOK.Enabled = true;
                    return;
                }
                // _allPlc is prepared with GetElement and copied into an
                // ExternalAdapter.AllPlcConfig; that copy is what gets serialised and sent,
                // together with its GUID.
                _allPlc.GetElement();
                ExternalAdapter.AllPlcConfig allPlc = new ExternalAdapter.AllPlcConfig();
                _allPlc.ThisConvertOther(allPlc);

                string strJson = JsonConvert.SerializeObject(allPlc);

                _currClient.SendAllPlcConfigJson(_deviceType, _devID, strJson, allPlc.GUID);
                LogFile.LogHit(string.Format("发送外部设备转换器json配置文件:{0}", (object)strJson));
                // The restart command is sent two seconds after the configuration.
                System.Threading.Thread.Sleep(2000);
                _currClient.SendRestartZwj(_deviceType, _devID);

                //保存到MySql
                MySql.UpdateZwjExternalAdapterConfig(_currClient.SvrIP, (byte)_deviceType, _devID, _allPlc);

                bool bHaveChange = false;
                if (listAdapterMap != null && listAdapterMap.Count > 0)
                {
                    // A configured map item whose GUID differs from the configuration just sent
                    // means the mapping may be out of date, so the user is offered the mapping
                    // window.
                    if (listAdapterMap.FindIndex(p => p.HaveValue() && !_allPlc.GUID.Equals(p.GUID)) != -1)
                    {
                        bHaveChange = true;
                    }
                }

                if (bHaveChange)
                {
                    if (MessageBox.Show(Common.Resource.Resource.AdapterFileChangeRemap, Common.Resource.Resource.tip, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                    {
                        new ExternalAdapterMapWnd(_currClient, _allPlc)
                        { SvrIP = _currClient.SvrIP, DevTypee = _deviceType, DevID = _devID }.ShowDialog();
                    }
                }

                btnOK.Enabled = true;
            }
            catch(Exception ex)
            {
                // Failures here are logged with LogHit rather than LogErr, and no message box is
                // shown.
                LogFile.LogHit(ex.ToString());
                btnOK.Enabled = true;
            }
        }
        #endregion

        #region 菜单事件
        private void RefreshTitle()
        {
            try
            {
                // For example, with edits and path "a.json" the title is "<name> a.json*"; with
                // edits and no path, "<name> *"; without edits, the name followed by the path if
                // there is one.
                string strText = Common.Resource.Resource.ExternalAdapter;
                if (_isChanged)
                {
                    Text = strText + " " + _filePath + "*";
                }
                else if(!string.IsNullOrWhiteSpace(_filePath))
                {
                    Text = strText + " " + _filePath;
                }
                else
                {
                    Text = strText;
                }
            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        private void RefreshBarRightText()
        {
            // The current PLC's node text, or the NotAdd text when no node is selected, is
            // formatted into CurrPlc and shown in three places.
            if (_currPlcNode == null)
            {
                barRight.Text = string.Format(Common.Resource.Resource1.CurrPlc, Common.Resource.Resource.NotAdd);
            }
            else
            {
                barRight.Text = string.Format(Common.Resource.Resource1.CurrPlc, _currPlcNode.Text);
            }
            panelDockContainerPlcInfo.Text = barRight.Text;
            dockContainerItemPlcInfo.Text = barRight.Text;
        }

        #region 对_AdapterPlc 数据类读写
        private void SetAdapterInfo()
        {
            // The flag is saved and restored, as in _wnd_CurrNodeChanged, so calls from the Load
            // handler or from Open both end with their own previous state.
            bool tempIsLoading = _isLoading;
            _isLoading = true;
            try
            {
                // Showing a configuration counts as a clean state, so the title loses its '*'.
                _isChanged = false;

                txtLevSyncTimeout.Text = _allPlc.LevSyncTimeout;

                dataGridViewProtects.RowCount = 0;
                dataGridViewProtects.RowCount = _allPlc.ListProtectItem.Count;

                dataGridViewThirdSysInfo.RowCount = 0;
                dataGridViewThirdSysInfo.RowCount = _allPlc.ListUploadInfo.Count;

                // Each collection grid is emptied before its function grid is reset, so no
                // sub-items from the previous configuration stay on screen.
                dataGridViewFunReadCollection.RowCount = 0;
                dataGridViewFunRead.RowCount = 0;
                dataGridViewFunRead.RowCount = _allPlc.ReadFuns.ListReadFunItem.Count;
                // The function item under the grid's current cell becomes current again if that
                // row still exists in the new list.
                if (dataGridViewFunRead.CurrentCell != null)
                {
                    if (_allPlc.ReadFuns.ListReadFunItem.Count > dataGridViewFunRead.CurrentCell.RowIndex)
                    {
                        _currReadFunItem = _allPlc.ReadFuns.ListReadFunItem[dataGridViewFunRead.CurrentCell.RowIndex];
                        RefreshFunRead();
                    }
                }

                dataGridViewFunWriteCollection.RowCount = 0;
                dataGridViewFunWrite.RowCount = 0;
                dataGridViewFunWrite.RowCount = _allPlc.WriteFuns.ListWriteFunItem.Count;
                if (dataGridViewFunWrite.CurrentCell != null)
                {
                    if (_allPlc.WriteFuns.ListWriteFunItem.Count > dataGridViewFunWrite.CurrentCell.RowIndex)
                    {
                        _currWriteItem = _allPlc.WriteFuns.ListWriteFunItem[dataGridViewFunWrite.CurrentCell.RowIndex];
                        RefreshFunWrite();
                    }
                }

                // _wnd receives the new configuration before SetValueToControl shows the base
                // values of its current node.
                _wnd.SetValue(_allPlc);
                SetValueToControl();

                _isLoading = tempIsLoading;

            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public void GetAdapterInfo()
        {
            try
            {
                // EndEdit commits any cell still being edited, which pushes its value through
                // CellValuePushed before the base values and _wnd are read.
                dataGridViewThirdSysInfo.EndEdit();
                dataGridViewFunRead.EndEdit();
                dataGridViewFunWrite.EndEdit();
                dataGridViewProtects.EndEdit();

                GetPlcBaseValue();

                _wnd.GetValue();

            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void SetValueToControl()
        {
            try
            {
                dataGridViewProtects.RowCount = 0;
                dataGridViewProtects.RowCount = _allPlc.ListProtectItem.Count;

                dataGridViewThirdSysInfo.RowCount = 0;
                dataGridViewThirdSysInfo.RowCount = _allPlc.ListUploadInfo.Count;

                // Besides the row counts, this shows the current node's base fields and the bar
                // title.
                SetPlcBaseValue();

                RefreshBarRightText();
            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void RefreshFunRead()
        {
            // The collection grid is always emptied first, so it stays empty when no function item
            // is selected.
            dataGridViewFunReadCollection.RowCount = 0;
            if (_currReadFunItem != null)
            {
                dataGridViewFunReadCollection.RowCount = _currReadFunItem.ListReadItem.Count;
            }
        }

        private void RefreshFunWrite()
        {
            dataGridViewFunWriteCollection.RowCount = 0;
            if (_currWriteItem != null)
            {
                dataGridViewFunWriteCollection.RowCount = _currWriteItem.ListWriteItem.Count;
            }
        }

        private void SetDataGridViewEnabled(bool bEnabled)
        {
            try
            {
                // In the protection grid, the index, extra action and fill columns keep their
                // ReadOnly setting; every other column becomes read-only when bEnabled is false.
                int iCount = dataGridViewProtects.ColumnCount;
                for (int iLoop = 0; iLoop < iCount; iLoop++)
                {
                    DataGridViewColumn col = dataGridViewProtects.Columns[iLoop];
                    if (col != colProtectsIndex && col != colProtectsExtraAction 
                        && col != colProtectsFill && col != colProtectsFill)
                    {
                        col.ReadOnly = bEnabled ? false : true;
                    }
                }
                iCount = dataGridViewThirdSysInfo.ColumnCount;
                for (int iLoop = 0; iLoop < iCount; iLoop++)
                {
                    DataGridViewColumn col = dataGridViewThirdSysInfo.Columns[iLoop];
                    // In the third system info grid, only the index and fill columns are left as
                    // they are.
                    if (col != colIndex && col != colFill)
                    {
                        col.ReadOnly = bEnabled ? false : true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is disposed only for an explicit Dispose call; the base class then
            // releases the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
