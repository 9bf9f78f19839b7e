/*
 * Edits the full signal table of one CAN channel's DBC. A DbcView holds the DBC data (dbcData) and
 * one Info row per signal (listDBCViewInfo), and RefreshList rebuilds the bound item models from
 * those rows after every structural change. Construction copies the channel's node ID and
 * communication settings from the passed DBC and marks as selected the signals that DBC already
 * contains; SetCommParam later writes the settings back on save and on OnOk. Two change flags are
 * kept: _isDbcFileChanged drives the title star and save prompts, while IsDbcChanged tells the
 * owner that the selection or file differs. OnOk builds SendDBCinfo from the selected rows and
 * validates it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Resource;
using CommonCtrl;
using Infrastructure.Core;
using Microsoft.Win32;
using Steps;
using WpfCommon;
using WpfCommon.Models.NetComm;
using WpfControl.Utils;

namespace WpfStep.ViewModel.NetComm
{
    using DBC = Common.DBC;

    /// <summary>
    /// 一路 CAN 的 DBC 编辑(信号总表): 打开/保存 DBC 文件, 选择要用的信号, 设定自定义变量,
    /// 确定时得到只含所选信号的 SendDBCinfo
    /// </summary>
    public class UcCanDbcEditViewModel : BinDataViewModelBase, IDisposable
    {
        public enum ShowMode
        {
            EditMode = 0,               //DBC编辑模式
            SendMode = 1,               //DBC发送模式
            RedisplayMode = 2,          //DBC信号重显示模式
            CtrlCanData = 3,            //操控器数据DBC编辑模式
        }

        private DbcView _dbcView = new DbcView();
        private readonly bool _isBuildTest;
        /// <summary>
        /// Set by structural edits (delete, custom variables, the edit window) and cleared by new,
        /// open and a successful save. It adds the star to the title and makes CheckDBCSave ask
        /// before discarding.
        /// </summary>
        private bool _isDbcFileChanged;
        /// <summary>
        /// At most one find window exists, and this field is reset to null when that window closes.
        /// </summary>
        private FindWnd _findWnd;

        // 通讯盒设置沿用传入的 DBC
        private sbyte _msgChl;
        /// <summary>
        /// Like _msgChl, these values come from the constructor DBC, or from an opened file of
        /// version 1 or later. SetCommParam copies them into every DBC that is saved or sent.
        /// </summary>
        private string _commBaud;
        private byte _commBoxType;
        private bool _canFdAccelerate;

        /// <summary>
        /// RefreshTitleEvent receives the new title each time RefreshTitle runs.
        /// SetDataGridIntoViewEvent receives the found row when a search moves the current row.
        /// </summary>
        public Action<string> RefreshTitleEvent;
        public Action<DBCViewInfoItemModel> SetDataGridIntoViewEvent;
        public Action RefreshDisplayTitleEvent;

        public ShowMode DBCShowMode { get; private set; }
        public bool EnableEdit { get; set; } = true;
        public Grouping GroupsEdit { get; private set; }
        public string DBCFilePath { get; set; } = string.Empty;

        /// <summary>
        /// CAN节点号(文字)
        /// </summary>
        public string CanID { get; set; }
        public bool IsCanFD { get; set; }
        /// <summary>
        /// True after MenuHideCmd limits the table to selected rows, and false again after
        /// MenuDisplayCmd.
        /// </summary>
        public bool bHiddenRow { get; private set; }
        /// <summary>
        /// This class only ever sets it to true, when the selection, the file path or the content
        /// changes. The owner reads it to learn that the channel's DBC differs.
        /// </summary>
        public bool IsDbcChanged { get; private set; }

        /// <summary>
        /// 发送时的DBC: 只含选中的信号
        /// </summary>
        public DBC SendDBCinfo { get; private set; }

        public ObservableCollection<DBCViewInfoItemModel> DbcViewInfoList { get; private set; } = new ObservableCollection<DBCViewInfoItemModel>();
        /// <summary>
        /// Holds the highlighted rows. RefreshList clears it because the item models it holds are
        /// replaced.
        /// </summary>
        public List<DBCViewInfoItemModel> SelectedDbcViewInfoItems { get; } = new List<DBCViewInfoItemModel>();
        public DBCViewInfoItemModel CurrDbcViewInfoItem { get; set; }

        /// <summary>
        /// 表格显示的列
        /// </summary>
        public List<string> ListHeadDisplay { get; private set; } = new List<string>();

        /// <summary>
        /// The communication settings are copied before Init so that later saves and OnOk carry the
        /// passed DBC's values. A null group yields an empty Grouping.
        /// </summary>
        public UcCanDbcEditViewModel(DBC dbc, ShowMode showMode, Grouping cusVarGroup, bool isBuildTest)
        {
            _isBuildTest = isBuildTest;
            DBCShowMode = showMode;
            GroupsEdit = cusVarGroup ?? new Grouping();
            DBCFilePath = dbc.DBCFilePath;
            CanID = dbc.CanID.ToString();
            IsCanFD = dbc.IsCanFD();
            _canFdAccelerate = dbc.CanFdAccelerate();
            _msgChl = dbc.MsgChl;
            _commBaud = dbc.CommBaud;
            _commBoxType = dbc.CommBoxType;
            Init(dbc);
            InitListHeadDisplay();
        }

        private void Init(DBC dbc)
        {
            try
            {
                // 编辑与发送模式下文件存在时读文件, 再把传入DBC的选择和数值用上
                if ((DBCShowMode == ShowMode.EditMode || DBCShowMode == ShowMode.SendMode) && System.IO.File.Exists(DBCFilePath))
                {
                    // The file on disk supplies the signal list and the data; the passed DBC then
                    // only contributes selection and values below.
                    _dbcView.LoadViewInfo(DBCFilePath);
                }
                else
                {
                    // In redisplay and controller modes, or when the file is missing, the passed
                    // DBC object itself becomes the data being edited.
                    _dbcView.listDBCViewInfo = _dbcView.GetAllDBCViewInfo(dbc);
                    _dbcView.dbcData = dbc;
                }

                // 只有传入DBC中的信号是选中的
                foreach (DbcView.Info info in _dbcView.listDBCViewInfo)
                {
                    // Every row starts unselected, so in CtrlCanData mode, which skips the restore
                    // loop, nothing ends up selected.
                    info.Select = false;
                    _dbcView.dbcData.SelectFromInfo(info);
                }
                if (DBCShowMode != ShowMode.CtrlCanData)
                {
                    foreach (DBCMessage item in dbc.messages)
                    {
                        // 传入的DBC就是显示的DBC时, InitSigFromInfo 会替换这个列表中的信号
                        foreach (DBCSignal sig in item.vSignals.ToList())
                        {
                            // A row matches on message name, signal name and start bit, compared
                            // as text. Signals with no matching row are ignored.
                            int index = _dbcView.listDBCViewInfo.FindIndex(t => t.MessageList.Equals(item.Name) && t.SignalName.Equals(sig.strName) && t.StartBit.Equals(sig.iStartBit.ToString()));
                            if (-1 != index)
                            {
                                DbcView.Info info = _dbcView.listDBCViewInfo[index];
                                info.Select = true;
                                info.strGroup = sig.GetCustomVarStr();
                                info.strValue = sig.GetValue();
                                info.RawValue = sig.GetRawValue();
                                info.StepLength = sig.StepLength.ToString();
                                info.CycleTime = sig.CycleTime.ToString();
                                info.ReadWrite = sig.ReadWrite.ToString();
                                // A clone of the passed signal, carrying its values, is written
                                // into the data for this row.
                                _dbcView.dbcData.InitSigFromInfo(info, sig.Clone());
                            }
                        }
                    }
                }
                RefreshList();
                RefreshTitle();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 表格显示的列(与其他DBC编辑共用设置)
        /// </summary>
        public void InitListHeadDisplay()
        {
            // If the setting is missing, an empty list is used, so ListHeadDisplay is never null.
            ListHeadDisplay = BTSAuto.ReadJsonObjectStr<List<string>>("DbcEditMenuDisplay", new List<string>()) ?? new List<string>();
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(ListHeadDisplay)));
        }

        private void RefreshList()
        {
            List<DBCViewInfoItemModel> list = new List<DBCViewInfoItemModel>();
            // Item models are numbered from 1 in listDBCViewInfo order, so a row's position in
            // DbcViewInfoList equals the position of its Info in listDBCViewInfo.
            for (int i = 0; i < _dbcView.listDBCViewInfo.Count; i++)
            {
                list.Add(new DBCViewInfoItemModel(_dbcView.listDBCViewInfo[i]) { Index = i + 1 });
            }
            SelectedDbcViewInfoItems.Clear();
            DbcViewInfoList = new ObservableCollection<DBCViewInfoItemModel>(list);
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(DbcViewInfoList)));
        }

        private void RefreshTitle()
        {
            // The star follows _isDbcFileChanged only; IsDbcChanged does not show in the title.
            Title = $"{Resource.dbcEditor}  {DBCFilePath}" + (_isDbcFileChanged ? "*" : "");
            RefreshTitleEvent?.Invoke(Title);
        }

        private bool IsEnableSave
        {
            get
            {
                // Saving is allowed when there is no path, never for ARXML, and for XW files only
                // when AllowEidtXWdbc is set. Other types such as DBC are always allowed.
                if (string.IsNullOrWhiteSpace(DBCFilePath))
                {
                    return true;
                }
                DBC.FileTypes fileType = DBCitem.GetFileTypes(DBCFilePath);
                return fileType != DBC.FileTypes.ARXML && (fileType != DBC.FileTypes.XW || RuntimeData.SysConfig.sysSet.AllowEidtXWdbc);
            }
        }

        #region 排序/查找

        public void CustomSort(bool bAsc, DbcView.Type type)
        {
            try
            {
                List<DbcView.Info> list = _dbcView.listDBCViewInfo;
                switch (type)
                {
                    // Selection sorts on the bool, so ascending puts selected rows (true) first,
                    // the reverse of a plain OrderBy.
                    case DbcView.Type.Select:
                        // 升序时选中的在前
                        list = bAsc ? list.OrderByDescending(p => p.Select).ToList() : list.OrderBy(p => p.Select).ToList();
                        break;
                    // Message ID has its own sort key. Every other column sorts by the value
                    // DbcView.GetValue returns for that column.
                    case DbcView.Type.MessageID:
                        list = bAsc ? list.OrderBy(p => p.MessageID).ToList() : list.OrderByDescending(p => p.MessageID).ToList();
                        break;
                    default:
                        list = bAsc ? list.OrderBy(p => DbcView.GetValue(type, p)).ToList() : list.OrderByDescending(p => DbcView.GetValue(type, p)).ToList();
                        break;
                }
                // Sorting reorders listDBCViewInfo only; dbcData keeps its order, while row
                // numbers and find indices follow the new order.
                _dbcView.listDBCViewInfo = list;
                RefreshList();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void OnFindWnd()
        {
            // A second request just brings the open window to the front.
            if (_findWnd != null)
            {
                _findWnd.Activate();
                return;
            }
            Dictionary<string, int> dicCol = new Dictionary<string, int>();
            // Maps each searchable column's caption to its position in DbcView.Default.
            dicCol[Resource.MessageList] = Array.IndexOf(DbcView.Default, DbcView.Type.MessageList);
            dicCol[Resource.message + " ID(Hex)"] = Array.IndexOf(DbcView.Default, DbcView.Type.MessageID);
            dicCol[Resource.SignalName] = Array.IndexOf(DbcView.Default, DbcView.Type.InformationName);
            _findWnd = new FindWnd(dicCol);
            _findWnd.FindEvent += OnFindDBC;
            // Clearing the field on close lets the next request create a new window.
            _findWnd.FormClosed += (s, e) => { _findWnd = null; };
            _findWnd.Show();
        }

        /// <summary>
        /// 从当前行往下找下一个符合的行, 到底后从第一个开始
        /// </summary>
        private void OnFindDBC(object sender, EventArgs e)
        {
            try
            {
                if (_findWnd == null || _findWnd.dicFind.Count == 0)
                {
                    return;
                }
                // These indices refer to listDBCViewInfo and are used directly as rows of
                // DbcViewInfoList, which RefreshList builds in the same order.
                List<int> listFindIndex = _dbcView.FindIndex(_findWnd.dicFind);
                FindWnd.FindResultEvent findEvent = new FindWnd.FindResultEvent();
                if (listFindIndex.Count > 0)
                {
                    int nRow = CurrDbcViewInfoItem == null ? -1 : DbcViewInfoList.IndexOf(CurrDbcViewInfoItem);
                    // Picks the first match after the current row and wraps to the first match at
                    // the end. With matches 2, 5 and 9 and current row 5, it picks 9 and reports
                    // bLast; with current row 9, it wraps to 2. No current row counts as -1, so
                    // the first match is taken.
                    int nSelectIndex = listFindIndex.Last() > nRow ? listFindIndex.Find(p => p > nRow) : listFindIndex.First();
                    CurrDbcViewInfoItem = DbcViewInfoList[nSelectIndex];
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(CurrDbcViewInfoItem)));
                    SetDataGridIntoViewEvent?.Invoke(CurrDbcViewInfoItem);
                    findEvent.bLast = nSelectIndex == listFindIndex.Last();
                    findEvent.bFind = true;
                    findEvent.nIndex = nSelectIndex;
                }
                // The result is sent even when nothing matched, with bFind left at its default.
                _findWnd.FindResEvent?.Invoke(this, findEvent);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public void CloseWinFind()
        {
            if (_findWnd != null)
            {
                _findWnd.Close();
                _findWnd = null;
            }
        }

        #endregion

        #region 右键菜单

        private void SetSelect(IEnumerable<DBCViewInfoItemModel> items, Func<bool, bool> select)
        {
            foreach (DBCViewInfoItemModel item in items)
            {
                // Only a real change of state marks IsDbcChanged. Selection alone does not set
                // _isDbcFileChanged, so the title star is unaffected.
                bool bNew = select(item.Info.Select);
                if (bNew != item.Info.Select)
                {
                    IsDbcChanged = true;
                }
                item.Info.Select = bNew;
                // Keeps the DBC data's selection in step with the row.
                _dbcView.dbcData.SelectFromInfo(item.Info);
                item.Refresh();
            }
            RefreshTitle();
        }

        /// <summary>
        /// Select and cancel act on the highlighted rows, while select all and inverse selection
        /// act on every row.
        /// </summary>
        public ICommand MenuSelectCmd => new RelayCommand(() => SetSelect(SelectedDbcViewInfoItems, s => true));

        public ICommand MenuCancelCmd => new RelayCommand(() => SetSelect(SelectedDbcViewInfoItems, s => false));

        public ICommand MenuSelectAllCmd => new RelayCommand(() =>
        {
            if (EnableEdit)
            {
                SetSelect(DbcViewInfoList, s => true);
            }
        });

        public ICommand MenuInverseSelectionCmd => new RelayCommand(() => SetSelect(DbcViewInfoList, s => !s));

        public ICommand MenuFindCmd => new RelayCommand(OnFindWnd);

        public ICommand MenuEditCmd => new RelayCommand(() => EditClick(true));

        public ICommand MenuNewCmd => new RelayCommand(() => EditClick(false));

        /// <summary>
        /// 删除选中行的信号
        /// </summary>
        public ICommand MenuDeleteCmd => new RelayCommand(() =>
        {
            try
            {
                if (!EnableEdit || SelectedDbcViewInfoItems.Count == 0)
                {
                    return;
                }
                if (MessageBoxEx.ShowQuestion(Resource.makeSureDelete, Resource.ask) != MessageBoxResult.Yes)
                {
                    return;
                }
                // 从后往前删, 同一报文中后面信号的下标跟着前移
                foreach (DbcView.Info info in SelectedDbcViewInfoItems.Select(p => p.Info).OrderByDescending(p => p.MsgIndex).ThenByDescending(p => p.SigIndex).ToList())
                {
                    int iMsg = 0, iSig = 0;
                    // Rows whose signal cannot be located in the data are skipped.
                    if (!_dbcView.dbcData.GetIndex(info, ref iMsg, ref iSig))
                    {
                        continue;
                    }
                    _dbcView.dbcData.messages[iMsg].vSignals.RemoveAt(iSig);
                    _dbcView.listDBCViewInfo.Remove(info);
                    // Later signals of the same message move down one place; for example, deleting
                    // signal 1 of message 0 turns signal 3 into 2. This is why deletion runs from
                    // the highest message and signal index downward.
                    foreach (DbcView.Info other in _dbcView.listDBCViewInfo.Where(p => p.MsgIndex == iMsg && p.SigIndex > iSig))
                    {
                        other.SigIndex--;
                    }
                }
                // Both flags are set once after the loop.
                IsDbcChanged = true;
                _isDbcFileChanged = true;
                RefreshList();
                RefreshTitle();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// 只显示选中的行
        /// </summary>
        public ICommand MenuHideCmd => new RelayCommand(() =>
        {
            if (!EnableEdit)
            {
                return;
            }
            // Drops unselected rows from the view only. The signals stay in dbcData, and
            // MenuDisplayCmd brings them back by rebuilding the rows from it.
            _dbcView.listDBCViewInfo = _dbcView.listDBCViewInfo.Where(p => p.Select).ToList();
            bHiddenRow = true;
            RefreshList();
        });

        public ICommand MenuDisplayCmd => new RelayCommand(() =>
        {
            _dbcView.listDBCViewInfo = _dbcView.GetAllDBCViewInfo(_dbcView.dbcData);
            bHiddenRow = false;
            RefreshList();
        });

        /// <summary>
        /// 选中行的信号加上自定义变量(参数为变量名)
        /// </summary>
        public ICommand MenuSetCustomVarCmd => new RelayCommand<string>(name =>
        {
            try
            {
                // A name not defined in GroupsEdit is ignored, and a name the signal already has
                // is not added twice.
                if (GroupsEdit.ListCusGroup.Find(p => p.Name.Equals(name)) == null)
                {
                    return;
                }
                foreach (DBCViewInfoItemModel item in SelectedDbcViewInfoItems)
                {
                    int iMsg = 0, iSig = 0;
                    if (_dbcView.dbcData.GetIndex(item.Info, ref iMsg, ref iSig))
                    {
                        DBCSignal sig = _dbcView.dbcData.messages[iMsg].vSignals[iSig];
                        if (!sig.ListCustomVar.Contains(name))
                        {
                            sig.ListCustomVar.Add(name);
                        }
                        item.Info.strGroup = sig.GetCustomVarStr();
                        item.Refresh();
                    }
                    IsDbcChanged = true;
                    _isDbcFileChanged = true;
                }
                RefreshTitle();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        });

        public ICommand MenuDelCusVarCmd => new RelayCommand(() =>
        {
            foreach (DBCViewInfoItemModel item in SelectedDbcViewInfoItems)
            {
                int iMsg = 0, iSig = 0;
                if (_dbcView.dbcData.GetIndex(item.Info, ref iMsg, ref iSig))
                {
                    // Removes every custom variable of each selected signal, not a single name.
                    _dbcView.dbcData.messages[iMsg].vSignals[iSig].ListCustomVar.Clear();
                    item.Info.strGroup = string.Empty;
                    item.Refresh();
                }
                IsDbcChanged = true;
                _isDbcFileChanged = true;
            }
            RefreshTitle();
        });

        /// <summary>
        /// 报文信号编辑窗口; bCurrent 时定位到当前行的报文与信号
        /// </summary>
        private void EditClick(bool bCurrent)
        {
            try
            {
                WinDbcDataEditViewModel vm = new WinDbcDataEditViewModel(_dbcView.dbcData, IsCanFD);
                vm.EnableEdit = EnableEdit;
                int iMsg = 0, iSig = 0;
                // Without a current row, or with a row not found in the data, the window opens
                // without a preset message and signal.
                if (bCurrent && CurrDbcViewInfoItem != null && _dbcView.dbcData.GetIndex(CurrDbcViewInfoItem.Info, ref iMsg, ref iSig))
                {
                    vm.SetSelectMsgSigIndex(iMsg, iSig);
                }
                View.NetComm.WinDbcDataEdit win = new View.NetComm.WinDbcDataEdit();
                win.DataContext = vm;
                win.InitWinConfig();
                if (win.ShowDialog() != true)
                {
                    return;
                }
                // On OK, the dialog's DbcEdit replaces dbcData and every row is rebuilt from it,
                // which also brings back rows hidden by MenuHideCmd.
                _dbcView.dbcData = vm.DbcEdit;
                _dbcView.listDBCViewInfo = _dbcView.GetAllDBCViewInfo(_dbcView.dbcData);
                RefreshList();
                if (vm.IsChanged)
                {
                    // Only a change reported by the window marks the file as changed.
                    _isDbcFileChanged = true;
                    IsDbcChanged = true;
                    RefreshTitle();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 双击自定义变量列: 信号已有自定义变量时编辑它们
        /// </summary>
        public void OnShowEditGroup()
        {
            try
            {
                int iMsg = 0, iSig = 0;
                if (CurrDbcViewInfoItem == null || !_dbcView.dbcData.GetIndex(CurrDbcViewInfoItem.Info, ref iMsg, ref iSig))
                {
                    return;
                }
                DBCSignal sig = _dbcView.dbcData.messages[iMsg].vSignals[iSig];
                // A signal without custom variables opens nothing.
                if (sig.ListCustomVar.Count == 0)
                {
                    return;
                }
                EditGroup editGroup = new EditGroup(sig.GetGrouping(GroupsEdit));
                editGroup.ShowMode = EditGroup.ShowType.CellClick;
                // The dialog is read-only in redisplay mode.
                editGroup.EnableEdit = DBCShowMode != ShowMode.RedisplayMode;
                if (editGroup.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // On OK, the dialog's group names replace the signal's whole list.
                    sig.ListCustomVar = editGroup.Groups.ListCusGroup.Select(p => p.Name).ToList();
                    CurrDbcViewInfoItem.Info.strGroup = sig.GetCustomVarStr();
                    CurrDbcViewInfoItem.Refresh();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 双击多路复用值列: 有复用值的被复用信号只看复用值, 其他打开编辑窗口
        /// </summary>
        public void OnShowEditMutiplexorValueEdit()
        {
            try
            {
                int iMsg = 0, iSig = 0;
                if (CurrDbcViewInfoItem == null || !_dbcView.dbcData.GetIndex(CurrDbcViewInfoItem.Info, ref iMsg, ref iSig))
                {
                    return;
                }
                DBCMessage msg = _dbcView.dbcData.messages[iMsg];
                DBCSignal sig = msg.vSignals[iSig];
                // Only a multiplexed signal that has multiplexor values gets the read-only value
                // window. Every other signal opens the full edit window at the current row.
                if (sig.CtrlType == DBC.CtrlSignalType.Multiplexed && sig.DicMultiplexorValue != null && sig.DicMultiplexorValue.Count > 0)
                {
                    MultiplexorValueEdit wnd = new MultiplexorValueEdit(msg, sig);
                    wnd.EnableEdit = false;
                    wnd.ShowDialog();
                    return;
                }
                EditClick(true);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion

        #region 新建/打开/保存

        public override void OnNew()
        {
            try
            {
                if (!CheckDBCSave())
                {
                    return;
                }
                // Leaving a named file counts as a change for the owner. The new DBC has no rows
                // until signals are added.
                if (!string.IsNullOrEmpty(DBCFilePath))
                {
                    IsDbcChanged = true;
                }
                DBCFilePath = string.Empty;
                _dbcView.listDBCViewInfo.Clear();
                _dbcView.dbcData = new DBC();
                _isDbcFileChanged = false;
                RefreshList();
                RefreshTitle();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 打开DBC、ARXML文件; 新打开的文件信号全部选中
        /// </summary>
        public override void OnOpen()
        {
            try
            {
                if (!CheckDBCSave())
                {
                    return;
                }
                string fileName = AskFileName(new OpenFileDialog(), "*.dbc;*.arxml;*.xwdbc|*.dbc;*.arxml;*.xwdbc", "DBC");
                if (fileName == null)
                {
                    return;
                }
                // Reopening the same path does not mark IsDbcChanged.
                if (!DBCFilePath.Equals(fileName))
                {
                    IsDbcChanged = true;
                }
                DBCFilePath = fileName;
                _dbcView.LoadViewInfo(DBCFilePath);
                foreach (DbcView.Info item in _dbcView.listDBCViewInfo)
                {
                    item.Select = true;
                    _dbcView.dbcData.SelectFromInfo(item);
                }
                IsCanFD = _dbcView.dbcData.IsCanFD();
                // 版本1起文件带节点号与通讯设置
                if (_dbcView.dbcData.FileVer >= 1)
                {
                    // Older files keep the node ID and settings already held, so a version 0 file
                    // inherits the previous values.
                    CanID = _dbcView.dbcData.CanID.ToString();
                    _canFdAccelerate = _dbcView.dbcData.CanFdAccelerate();
                    _msgChl = _dbcView.dbcData.MsgChl;
                    _commBaud = _dbcView.dbcData.CommBaud;
                    _commBoxType = _dbcView.dbcData.CommBoxType;
                }
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(CanID)));
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(IsCanFD)));
                // A freshly loaded file counts as unchanged.
                _isDbcFileChanged = false;
                RefreshList();
                RefreshTitle();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 保存，重显示模式下另存为
        /// </summary>
        public override void OnSave()
        {
            OnDBCSave(DBCShowMode == ShowMode.RedisplayMode);
        }

        public override void OnSaveAs()
        {
            OnDBCSave(true);
        }

        /// <summary>
        /// The signal count limit applies only when not building a test and BMS ID search is off.
        /// </summary>
        private bool CheckMaxCount => !_isBuildTest && !RuntimeData.SysConfig.sysSet.IsStartSearchBmsID;

        private void SetCommParam(DBC dbc)
        {
            // Writes the channel settings held by this view model into a DBC before it is saved or
            // sent.
            dbc.SetCanFd(IsCanFD, _canFdAccelerate);
            dbc.DBCFilePath = DBCFilePath;
            dbc.MsgChl = _msgChl;
            dbc.CommBaud = _commBaud;
            dbc.CommBoxType = _commBoxType;
        }

        private bool OnDBCSave(bool bSaveAs)
        {
            try
            {
                // The signal count of the whole data is checked before anything is written.
                if (!CanDbcEdit.CheckSignalCount(_dbcView.dbcData, false, CheckMaxCount))
                {
                    return false;
                }
                // A path is asked for on save-as, when there is no path, or when the file no
                // longer exists.
                if (bSaveAs || string.IsNullOrWhiteSpace(DBCFilePath) || !System.IO.File.Exists(DBCFilePath))
                {
                    // The old type is read before the path is replaced. Declining the type-change
                    // warning below cancels the save.
                    DBC.FileTypes fileTypeOld = DBCitem.GetFileTypes(DBCFilePath);
                    string fileName = AskFileName(new SaveFileDialog { Title = Resource.save },
                        RuntimeData.SysConfig.sysSet.AllowEidtXWdbc ? "*.dbc|*.dbc|*.xwdbc|*.xwdbc" : "*.dbc|*.dbc", "DBC");
                    if (fileName == null)
                    {
                        return false;
                    }
                    // xwdbc 存为 dbc 会丢掉辅助通道等参数
                    if (fileTypeOld == DBC.FileTypes.XW && DBCitem.GetFileTypes(fileName) == DBC.FileTypes.DBC
                        && MessageBoxEx.ShowQuestion(string.Format(Resource1.DbcFileTypeChangeSaveLostPara, Resource.auxChl), Resource.tip) != MessageBoxResult.Yes)
                    {
                        return false;
                    }
                    DBCFilePath = fileName;
                }
                SetCommParam(_dbcView.dbcData);
                uint canID;
                // A node ID that is not a valid unsigned number is stored as 0.
                uint.TryParse(CanID, out canID);
                _dbcView.dbcData.CanID = canID;
                _dbcView.SaveDBC(DBCFilePath);
                _isDbcFileChanged = false;
                RefreshTitle();
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 文件改过时问是否保存; 返回 false 时不往下做
        /// </summary>
        public bool CheckDBCSave()
        {
            // The && binds tighter than the ||, so there is no prompt when nothing changed, or
            // when the file type cannot be saved and a path is set. Declining to save returns true
            // so the caller goes on; only a failed save stops it.
            if (!_isDbcFileChanged || !IsEnableSave && !string.IsNullOrWhiteSpace(DBCFilePath))
            {
                return true;
            }
            if (MessageBoxEx.ShowQuestion(Resource.dbcFileChangedSave, Resource.ask) == MessageBoxResult.Yes)
            {
                return OnDBCSave(false);
            }
            return true;
        }

        #endregion

        /// <summary>
        /// 取得发送时的DBC并检查: 节点号、写信号的周期、信号个数、信号错误
        /// </summary>
        public override bool OnOk()
        {
            try
            {
                // Signal names must be unique across all selected rows, even across different
                // messages, and the duplicated names are listed in the error.
                List<DbcView.Info> listSelect = _dbcView.listDBCViewInfo.FindAll(p => p.Select);
                List<string> listSame = listSelect.GroupBy(x => x.SignalName).Where(x => x.Count() > 1).Select(x => x.Key).ToList();
                if (listSame.Count > 0)
                {
                    MessageBoxEx.ShowError(string.Format(Resource1.SelectSignalExistsRepeat, string.Join(",", listSame)), Resource.error);
                    return false;
                }
                // A clone of the whole DBC keeps its settings, while its messages are rebuilt from
                // the selection only, in ascending message index order.
                SendDBCinfo = _dbcView.dbcData.Clone();
                SendDBCinfo.messages.Clear();
                foreach (IGrouping<int, DbcView.Info> group in listSelect.GroupBy(p => p.MsgIndex).OrderBy(p => p.Key))
                {
                    DBCMessage orgMsg = _dbcView.dbcData.messages[group.Key];
                    DBCMessage tempMsg = orgMsg.Clone();
                    tempMsg.vSignals.Clear();
                    // DataSigIndex records which original signals were kept, one bit per original
                    // index; keeping signals 0 and 3 gives 1 | 8 = 9.
                    tempMsg.DataSigIndex = 0;
                    // Signals are added in their original order, so the kept signals keep their
                    // relative positions.
                    foreach (int idx in group.Select(p => p.SigIndex).OrderBy(p => p))
                    {
                        tempMsg.vSignals.Add(orgMsg.vSignals[idx].Clone());
                        tempMsg.DataSigIndex |= ((ulong)1 << idx);
                    }
                    SendDBCinfo.messages.Add(tempMsg);
                }
                // Checks run in order: node ID and cycle times first, then the mode's count rule,
                // then the DBC's own error text. The first failure returns false.
                if (!CanDbcEdit.CheckCAN(SendDBCinfo, CanID) || !CanDbcEdit.CheckCycleTime(SendDBCinfo))
                {
                    return false;
                }
                // Controller data allows at most 10 messages. Send mode skips the signal count
                // check, and every other mode applies it.
                if (DBCShowMode == ShowMode.CtrlCanData)
                {
                    if (SendDBCinfo.messages.Count > 10)
                    {
                        MessageBoxEx.ShowError(string.Format(Resource2.SelectMsgCountUpper, SendDBCinfo.messages.Count, 10), Resource.error);
                        return false;
                    }
                }
                else if (DBCShowMode != ShowMode.SendMode && !CanDbcEdit.CheckSignalCount(SendDBCinfo, true, CheckMaxCount))
                {
                    return false;
                }
                SetCommParam(SendDBCinfo);
                string strErr = SendDBCinfo.CheckErr();
                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    MessageBoxEx.ShowError(strErr, Resource.error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        public void Dispose()
        {
            // Disposing closes any open find window.
            CloseWinFind();
        }
    }
}
