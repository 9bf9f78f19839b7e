/*
 * Edits one RS485 definition held in a DbcView: messages from a file or from the given DBC are
 * loaded into _view and shown as ListMessage, and the selected message's signals are shown as
 * ListSignal. Commands and edit handlers change _view directly and then rebuild these lists and
 * call FileChanged, which marks the data unsaved and adds "*" to the title. Save, new and open go
 * through CheckDbcSave and OnDbcSave. ToDbc validates every message and signal with CheckMsg
 * before writing _view, the send/receive mode and the bus, interval and baud fields into a DBC.
 * OnOk uses the same path but writes only selected signals, and stores the result in Dbc485.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Resource;
using Infrastructure.Core;
using Microsoft.Win32;
using WpfControl.Utils;

namespace WpfStep.ViewModel.NetComm
{
    using DBC = Common.DBC;

    /// <summary>
    /// 一路 RS485 的报文/信号编辑: 打开/保存 RS485 文件(.xml), 选择信号, 设定自定义变量,
    /// 确定时得到只含所选信号的 Dbc485
    /// </summary>
    public class UcRs485EditViewModel : BinDataViewModelBase
    {
        private readonly DbcView _view = new DbcView();
        private readonly UcCanDbcEditViewModel.ShowMode _showMode;
        /// <summary>
        /// A single send/receive mode is kept for the whole definition; SetDbc takes it from the
        /// first message, and ToDbc and CheckMsg apply it to every message.
        /// </summary>
        private DBC.SendReceiveModes _sendRevMode = DBC.SendReceiveModes.Send;
        /// <summary>
        /// Cleared after a successful save or on new/open, unlike IsChanged, which this class never
        /// clears once set.
        /// </summary>
        private bool _isFileChanged;

        public Action<string> RefreshTitleEvent;

        public bool EnableEdit { get; set; } = true;
        public Grouping GroupsEdit { get; private set; }
        public bool IsChanged { get; private set; }

        /// <summary>
        /// 确定后的 RS485 定义: 只含选中的信号
        /// </summary>
        public DBC Dbc485 { get; private set; }

        public string FilePath { get; set; } = string.Empty;

        /// <summary>
        /// 总线序号、相邻帧间隔、波特率(文字)
        /// </summary>
        public string BusIndex { get; set; }
        public string AdjacentInterval { get; set; }
        public string CommBaud { get; set; }

        public ObservableCollection<Rs485MessageModel> ListMessage { get; private set; } = new ObservableCollection<Rs485MessageModel>();
        private Rs485MessageModel _selectedMessage;

        /// <summary>
        /// 当前报文; 换了报文信号表跟着换
        /// </summary>
        public Rs485MessageModel SelectedMessage
        {
            get { return _selectedMessage; }
            set
            {
                // Setting the same message again does nothing, so the signal list and its
                // selection are not rebuilt needlessly.
                if (_selectedMessage == value)
                {
                    return;
                }
                _selectedMessage = value;
                Notify(nameof(SelectedMessage));
                OnSelectedMessageChanged();
            }
        }
        public ObservableCollection<Rs485SignalModel> ListSignal { get; private set; } = new ObservableCollection<Rs485SignalModel>();
        public Rs485SignalModel SelectedSignal { get; set; }

        public List<string> ListMsgDataType { get; private set; } = new List<string>();
        public List<string> ListSigDataType { get; private set; } = new List<string>();
        public List<string> ListSigEndianType { get; private set; } = new List<string>();

        public UcRs485EditViewModel(DBC dbc, UcCanDbcEditViewModel.ShowMode showMode, Grouping cusVarGroup)
        {
            _showMode = showMode;
            GroupsEdit = cusVarGroup ?? new Grouping();
            Init(dbc);
        }

        private void Init(DBC dbc)
        {
            try
            {
                // In edit and send modes an existing file is shown instead of the given
                // definition; the path and bus fields still come from the given one, and an
                // unreadable file shows as empty.
                DBC dbcShow = dbc;
                // 编辑与发送模式下文件存在时读文件, 再把传入的选择用上
                if ((_showMode == UcCanDbcEditViewModel.ShowMode.EditMode || _showMode == UcCanDbcEditViewModel.ShowMode.SendMode) && System.IO.File.Exists(dbc.DBCFilePath))
                {
                    dbcShow = XmlDBC.LoadFile(dbc.DBCFilePath) ?? new DBC();
                }
                SetDbc(dbcShow);
                FilePath = dbc.DBCFilePath;
                BusIndex = dbc.CanID.ToString();
                AdjacentInterval = dbc.AdjacentInterval.ToString();
                CommBaud = dbc.CommBaud;
                // Selections and custom variables from the given definition are copied onto
                // matching signals of the shown one; messages or signals with no match are
                // skipped.
                foreach (DBCMessage msg in dbc.messages)
                {
                    MessaegView msgView = _view.ListMsgView.Find(p => p.Equals(msg));
                    if (msgView == null)
                    {
                        continue;
                    }
                    foreach (DBCSignal sig in msg.vSignals)
                    {
                        SignalView sigView = msgView.ListSigView.Find(p => p.Equals(sig, false));
                        if (sigView != null)
                        {
                            sigView.ListCustomVar = sig.ListCustomVar;
                            sigView.Select = true;
                        }
                    }
                }
                RefreshTitle();
            }
            catch (Exception ex)
            {
                // Any load failure is only logged, and whatever state was reached before it stays
                // shown.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 显示一个 RS485 定义; 收发方式取第一个报文的
        /// </summary>
        private void SetDbc(DBC dbc)
        {
            if (dbc.messages.Count > 0)
            {
                // An empty definition keeps the previous mode, which starts as Send.
                _sendRevMode = dbc.messages[0].SendReceiveMode;
            }
            _view.ListMsgView = _view.GetMsgView(dbc);
            RefreshMessageList();
        }

        private void RefreshMessageList()
        {
            // Rows are rebuilt from _view with 1-based Index values.
            ListMessage = new ObservableCollection<Rs485MessageModel>(_view.ListMsgView.Select((p, i) => new Rs485MessageModel(p) { Index = i + 1 }));
            Notify(nameof(ListMessage));
            // The backing field is set directly and OnSelectedMessageChanged is called explicitly,
            // so the signal list is rebuilt even when the first message is the same object as
            // before.
            _selectedMessage = ListMessage.FirstOrDefault();
            Notify(nameof(SelectedMessage));
            OnSelectedMessageChanged();
        }

        private void Notify(string name)
        {
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        private void RefreshTitle()
        {
            Title = $"RS485  {FilePath}" + (_isFileChanged ? "*" : "");
            RefreshTitleEvent?.Invoke(Title);
        }

        private void FileChanged()
        {
            IsChanged = true;
            _isFileChanged = true;
            RefreshTitle();
        }

        /// <summary>
        /// 当前报文改变(或报文表编辑结束)后信号表换成它的信号
        /// </summary>
        public void OnSelectedMessageChanged()
        {
            ListSignal = SelectedMessage == null ? new ObservableCollection<Rs485SignalModel>()
                : new ObservableCollection<Rs485SignalModel>(SelectedMessage.Item.ListSigView.Select((p, i) => new Rs485SignalModel(p) { Index = i + 1 }));
            SelectedSignal = null;
            Notify(nameof(ListSignal));
            Notify(nameof(SelectedSignal));
        }

        /// <summary>
        /// 报文表的数据类型选项
        /// </summary>
        public void GetData()
        {
            ListMsgDataType = DBC.DefaultSignalDataType.Select(p => DBC.SignalDataTypeStr(p)).ToList();
            Notify(nameof(ListMsgDataType));
        }

        /// <summary>
        /// 报文数据类型改变: 浮点信号的长度跟着改
        /// </summary>
        public void OnDataTypeChanging(DBC.SignalDataType dataType)
        {
            if (SelectedMessage == null)
            {
                return;
            }
            SelectedMessage.Item.DataType = (byte)dataType;
            foreach (SignalView sig in SelectedMessage.Item.ListSigView)
            {
                int len;
                // Only formats for which BitRegister reports a fixed length get their Len
                // overwritten; the other signals keep theirs.
                if (BitRegister.GetLength(dataType, (BitRegister.FormatType)sig.DataFormat, out len))
                {
                    sig.Len = len.ToString();
                }
            }
            // The signal list is rebuilt so that the new lengths show.
            OnSelectedMessageChanged();
            FileChanged();
        }

        public void RefreshSigDataTypeList()
        {
            ListSigDataType = BitRegister.Rs485FormatType.Select(p => BitRegister.FormatToStr(p)).ToList();
            Notify(nameof(ListSigDataType));
        }

        public void RefreshSigEndianTypeList()
        {
            ListSigEndianType = new List<string>() { "Motorola", "Intel" };
            Notify(nameof(ListSigEndianType));
        }

        #region 右键菜单

        private void AddCustomVar(IEnumerable<Rs485SignalModel> sigs, string name)
        {
            // Names that are not an existing custom-variable group are ignored, and so is every
            // call while editing is disabled.
            if (!EnableEdit || GroupsEdit.ListCusGroup.Find(p => p.Name.Equals(name)) == null)
            {
                return;
            }
            // Signals that already have the variable are skipped, so a variable is never added
            // twice; the list is copied first because the loop changes what the filter reads.
            foreach (Rs485SignalModel sig in sigs.Where(p => !p.Item.ListCustomVar.Contains(name)).ToList())
            {
                sig.Item.ListCustomVar.Add(name);
                sig.Refresh();
                FileChanged();
            }
        }

        /// <summary>
        /// 当前报文的所有信号加上自定义变量
        /// </summary>
        public ICommand MsgSetCustomVarCmd => new RelayCommand<string>(name => AddCustomVar(ListSignal, name));

        /// <summary>
        /// 选中的信号加上自定义变量
        /// </summary>
        public ICommand SigSetCustomVarCmd => new RelayCommand<string>(name => AddCustomVar(ListSignal.Where(p => p == SelectedSignal), name));

        /// <summary>
        /// Each get of a command property creates a new RelayCommand.
        /// </summary>
        public ICommand MsgAddCmd => new RelayCommand(() =>
        {
            if (!EnableEdit)
            {
                return;
            }
            _view.ListMsgView.Add(new MessaegView());
            // RefreshMessageList selects the first row, so the new last row is selected again
            // right after.
            RefreshMessageList();
            SelectedMessage = ListMessage.Last();
            FileChanged();
        });

        public ICommand MsgDeleteCmd => new RelayCommand(() =>
        {
            // Deletion needs editing enabled, a selected message and a Yes answer; afterwards the
            // first remaining message becomes selected.
            if (!EnableEdit || SelectedMessage == null || MessageBoxEx.ShowQuestion(Resource.makeSureDelete, Resource.ask) != MessageBoxResult.Yes)
            {
                return;
            }
            _view.ListMsgView.Remove(SelectedMessage.Item);
            RefreshMessageList();
            FileChanged();
        });

        public ICommand SigAddCmd => new RelayCommand(() =>
        {
            if (!EnableEdit || SelectedMessage == null)
            {
                return;
            }
            SelectedMessage.Item.ListSigView.Add(new SignalView());
            OnSelectedMessageChanged();
            FileChanged();
        });

        public ICommand SigDeleteCmd => new RelayCommand(() =>
        {
            if (!EnableEdit || SelectedMessage == null || SelectedSignal == null)
            {
                return;
            }
            SelectedMessage.Item.ListSigView.Remove(SelectedSignal.Item);
            OnSelectedMessageChanged();
            FileChanged();
        });

        #endregion

        #region 新建/打开/保存

        public override void OnNew()
        {
            // The user may cancel here when unsaved changes exist and they choose to save but then
            // abort the save.
            if (!CheckDbcSave())
            {
                return;
            }
            DBC dbc = new DBC();
            FilePath = string.Empty;
            SetDbc(dbc);
            BusIndex = dbc.CanID.ToString();
            AdjacentInterval = dbc.AdjacentInterval.ToString();
            CommBaud = dbc.CommBaud;
            NotifyComm();
            IsChanged = true;
            // A new definition counts as changed for the caller but not as an unsaved file, so no
            // "*" appears in the title.
            _isFileChanged = false;
            RefreshTitle();
        }

        private void NotifyComm()
        {
            Notify(nameof(FilePath));
            Notify(nameof(BusIndex));
            Notify(nameof(AdjacentInterval));
            Notify(nameof(CommBaud));
        }

        /// <summary>
        /// 打开 RS485 文件; 不是 RS485 定义的文件不用
        /// </summary>
        public override void OnOpen()
        {
            try
            {
                if (!CheckDbcSave())
                {
                    return;
                }
                string fileName = AskFileName(new OpenFileDialog(), "*.xml|*.xml", "Rs485");
                if (fileName == null)
                {
                    return;
                }
                DBC dbcOpen = XmlDBC.LoadFile(fileName);
                // A file that fails to load, or that holds another definition type, is rejected
                // and leaves the current data untouched.
                if (dbcOpen == null || dbcOpen.sendType != DBC.Type.C485)
                {
                    MessageBoxEx.ShowError(Resource.FailedToLoadRS485File, Resource.error);
                    return;
                }
                FilePath = fileName;
                SetDbc(dbcOpen);
                // 当前报文的信号全部选中
                foreach (Rs485SignalModel sig in ListSignal)
                {
                    sig.Select = true;
                    sig.Refresh();
                }
                BusIndex = dbcOpen.CanID.ToString();
                AdjacentInterval = dbcOpen.AdjacentInterval.ToString();
                CommBaud = dbcOpen.CommBaud;
                NotifyComm();
                IsChanged = true;
                _isFileChanged = false;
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
            // In redisplay mode saving always asks for a file name.
            OnDbcSave(_showMode == UcCanDbcEditViewModel.ShowMode.RedisplayMode);
        }

        public override void OnSaveAs()
        {
            OnDbcSave(true);
        }

        /// <summary>
        /// 文件改过时问是否保存; 返回 false 时不往下做
        /// </summary>
        public bool CheckDbcSave()
        {
            // Returns true without saving when nothing is unsaved or the user answers anything but
            // Yes; on Yes the result of the save decides, so cancelling the file dialog stops the
            // caller.
            if (!_isFileChanged || MessageBoxEx.ShowQuestion(Resource.RS485FileHasChangedWhetherToSave, Resource.ask) != MessageBoxResult.Yes)
            {
                return true;
            }
            return OnDbcSave(false);
        }

        private bool OnDbcSave(bool bSaveAs)
        {
            try
            {
                // A file name is asked for when saving as or when no path exists yet; cancelling
                // returns false and keeps the old FilePath.
                if (bSaveAs || string.IsNullOrWhiteSpace(FilePath))
                {
                    string fileName = AskFileName(new SaveFileDialog { Title = Resource.save }, "*.xml|*.xml", "Rs485");
                    if (fileName == null)
                    {
                        return false;
                    }
                    FilePath = fileName;
                    Notify(nameof(FilePath));
                }
                DBC dbc = new DBC();
                // All signals are written, selected or not, and a validation error aborts the save
                // with the file still marked unsaved.
                if (!ToDbc(dbc, false))
                {
                    return false;
                }
                XmlDBC.SaveFile(dbc, "", (int)DBC.Type.C485);
                _isFileChanged = false;
                RefreshTitle();
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        #endregion

        /// <summary>
        /// 检查所有报文与信号, 通过后写入 dbc; bOnlySelect 时只写选中的信号
        /// </summary>
        private bool ToDbc(DBC dbc, bool bOnlySelect)
        {
            string strError = CheckMsg();
            if (!string.IsNullOrWhiteSpace(strError))
            {
                MessageBoxEx.ShowError(strError, Resource.error);
                return false;
            }
            // _view writes its messages into dbc using the shared send/receive mode.
            _view.MessaegViewSetDbc(dbc, _sendRevMode, bOnlySelect);
            dbc.DBCFilePath = FilePath;
            dbc.sendType = DBC.Type.C485;
            uint value;
            // A value that does not parse becomes 0, because TryParse sets its out value to 0 on
            // failure; for example BusIndex "abc" gives CanID 0.
            uint.TryParse(BusIndex, out value);
            dbc.CanID = value;
            uint.TryParse(AdjacentInterval, out value);
            dbc.AdjacentInterval = value;
            dbc.CommBaud = CommBaud;
            return true;
        }

        /// <summary>
        /// 校验报文与信号, 返回第一个错误(行号从 1 起), 没有错误为空
        /// </summary>
        private string CheckMsg()
        {
            // Returns the first problem found, checking messages in order and each message's
            // signals before moving to the next message.
            for (int i = 0; i < _view.ListMsgView.Count; i++)
            {
                MessaegView msgView = _view.ListMsgView[i];
                if (string.IsNullOrWhiteSpace(msgView.Name))
                {
                    return string.Format(Resource2.LineIsEmpty, Resource.MessageList, i + 1);
                }
                // 发送方式要有请求数据; 否则要有应答头或尾, 且不超过应答长度
                if (_sendRevMode == DBC.SendReceiveModes.Send)
                {
                    if (string.IsNullOrWhiteSpace(msgView.strBinData))
                    {
                        return string.Format(Resource2.SendRevReqEmpty, i + 1, Resource.RequestFrameData);
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(msgView.strResHead) && string.IsNullOrWhiteSpace(msgView.strResTail))
                    {
                        return string.Format(Resource1.RevSendResEmpty, i + 1);
                    }
                    // Head and tail are counted as the number of entries GetListData parses from
                    // them.
                    int nHead = DBCMessage.GetListData(msgView.strResHead, 0, 0).Count;
                    int nTail = DBCMessage.GetListData(msgView.strResTail, 0, 0).Count;
                    int nResLen;
                    // A ResLen that does not parse counts as 0, so any head or tail then fails the
                    // check.
                    int.TryParse(msgView.strResLen, out nResLen);
                    // For example, two head entries and one tail entry with ResLen "2" give 3 > 2
                    // and report an error.
                    if (nHead + nTail > nResLen)
                    {
                        return string.Format(ResourceN.RevSendResLen, i + 1, nResLen, nHead, nTail);
                    }
                }
                string strError = CheckSignal(msgView);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    return string.Format(Resource2.MessageListLine, i + 1, strError);
                }
            }
            return string.Empty;
        }

        private static string CheckSignal(MessaegView msgView)
        {
            for (int i = 0; i < msgView.ListSigView.Count; i++)
            {
                SignalView sig = msgView.ListSigView[i];
                if (string.IsNullOrWhiteSpace(sig.Name))
                {
                    return string.Format(Resource2.SignalListLineIsEmpty, i + 1, Resource.Name);
                }
                if (string.IsNullOrWhiteSpace(sig.Start))
                {
                    return string.Format(Resource2.SignalListLineIsEmpty, i + 1, Resource.StartBit);
                }
                if (string.IsNullOrWhiteSpace(sig.Len))
                {
                    return string.Format(Resource2.SignalListLineIsEmpty, i + 1, Resource.length);
                }
                if (msgView.DataType == (byte)DBC.SignalDataType.ASCII)
                {
                    // ASCII 的长度为不超过 16 的偶数, 浮点要与格式的长度相同
                    int nLen, nFixed;
                    // A Len that does not parse counts as 0, which passes the even and at-most-16
                    // test.
                    int.TryParse(sig.Len, out nLen);
                    if (nLen % 2 != 0 || nLen > 16)
                    {
                        return string.Format(ResourceN.SigLenJudgeASCII, i + 1, Resource.length, sig.Len);
                    }
                    // A fixed length of 8 reports with the Float message resource, any other fixed
                    // length with the Double one.
                    if (BitRegister.GetLength(DBC.SignalDataType.ASCII, (BitRegister.FormatType)sig.DataFormat, out nFixed) && nLen != nFixed)
                    {
                        return string.Format(nFixed == 8 ? ResourceN.SigListDataFormatFloatInput : ResourceN.SigListDataFormatDoubleInput, i + 1, Resource.length, sig.Len);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 确定: 检查后得到只含选中信号的 Dbc485
        /// </summary>
        public override bool OnOk()
        {
            try
            {
                DBC dbc = new DBC();
                if (!ToDbc(dbc, true))
                {
                    return false;
                }
                // Dbc485 is set only on success, so a failed check keeps its previous value.
                Dbc485 = dbc;
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }
    }
}
