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
using WpfCommon.Models.NetComm;
using WpfControl.Utils;
using WpfStep.View.NetComm;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// CAN 与 RS485 的 bin 数据页共有的部分: 一个 bin 数据文件(DBC, xml)的新建、打开、保存, 选中报文的数据自增表
    /// </summary>
    public abstract class DbcBinDataViewModel : BinDataViewModelBase
    {
        private readonly DBC.Type _binType;
        private readonly string _changedAsk;
        private readonly string _loadFailed;
        private bool _isFileChanged;

        protected DbcBinDataViewModel(DBC dbc, WinBinData.ShowMode showMode, DBC.Type binType, string changedAsk, string loadFailed)
        {
            _binType = binType;
            _changedAsk = changedAsk;
            _loadFailed = loadFailed;
            ShowType = showMode;
            BinDbc = dbc ?? new DBC();
            FilePath = BinDbc.DBCFilePath;
            // 控制工步里给的 dbc 只有选中的报文: 报文全表从它的文件读, 再勾上选中的
            if (IsSelectMode && System.IO.File.Exists(BinDbc.DBCFilePath))
            {
                DBC dbcSelect = BinDbc;
                SetDbc(XmlDBC.LoadFile(BinDbc.DBCFilePath) ?? new DBC());
                foreach (BinSendView view in AllSendViews)
                {
                    view.Select = dbcSelect.messages.Exists(p => p.Name == view.Name);
                }
            }
            else
            {
                SetDbc(BinDbc);
            }
            RefreshTitle();
        }

        public WinBinData.ShowMode ShowType { get; private set; }
        /// <summary>
        /// 控制工步与杂项配置只发送勾选的报文
        /// </summary>
        public bool IsSelectMode => ShowType == WinBinData.ShowMode.MiscConfig || ShowType == WinBinData.ShowMode.CtrlBinData;
        public DBC BinDbc { get; protected set; }
        public string FilePath { get; set; }
        public bool EnableEdit { get; set; } = true;
        /// <summary>
        /// 页里的数据被改过
        /// </summary>
        public bool IsChanged { get; set; }
        public Action<string> RefreshTitleEvent;

        public ObservableCollection<DataAddModel> ListDataAdd { get; set; } = new ObservableCollection<DataAddModel>();
        public List<DataAddModel> SelectDataAddModels { get; set; } = new List<DataAddModel>();
        public List<string> AddLenList { get; set; } = new List<string>();

        /// <summary>
        /// 数据自增表所属的报文
        /// </summary>
        protected abstract string TitlePrefix { get; }
        protected abstract BinSendView CurrentSendView { get; }
        protected abstract void SetDbc(DBC dbc);
        protected abstract void NewMsg();
        protected abstract void DeleteSelectedMsg();
        /// <summary>
        /// 检查报文表, 没错返回空串
        /// </summary>
        protected abstract string CheckMsg();
        protected abstract void ViewsToDbc(DBC dbc, bool bOnlySelect);

        public ICommand AddMsgCmd => new RelayCommand(() => { if (EnableEdit) { NewMsg(); OnEdit(); } });
        public ICommand DeleteMsgCmd => new RelayCommand(() => { if (EnableEdit) { DeleteSelectedMsg(); RefreshDataAdd(); OnEdit(); } });

        public ICommand AddDataAddCmd => new RelayCommand(() =>
        {
            BinSendView view = CurrentSendView;
            if (!EnableEdit || view == null)
            {
                return;
            }
            view.ListDataAdd.Add(new DataAddView());
            RefreshDataAdd();
            OnEdit();
        });

        public ICommand DeleteDataAddCmd => new RelayCommand(() =>
        {
            BinSendView view = CurrentSendView;
            if (!EnableEdit || view == null)
            {
                return;
            }
            foreach (DataAddModel item in SelectDataAddModels.Where(p => p != null))
            {
                view.ListDataAdd.Remove(item.DataAddView);
            }
            RefreshDataAdd();
            OnEdit();
        });

        protected void RefreshDataAdd()
        {
            BinSendView view = CurrentSendView;
            ListDataAdd = new ObservableCollection<DataAddModel>();
            if (view != null)
            {
                foreach (DataAddView add in view.ListDataAdd)
                {
                    var model = new DataAddModel(add) { Index = ListDataAdd.Count + 1 };
                    model.PropertyChanged += (s, e) => OnEdit();
                    ListDataAdd.Add(model);
                }
            }
        }

        protected void OnEdit()
        {
            _isFileChanged = true;
            IsChanged = true;
            RefreshTitle();
        }

        protected void RefreshTitle()
        {
            Title = $"{TitlePrefix}  {FilePath}" + (_isFileChanged ? "*" : "");
            RefreshTitleEvent?.Invoke(Title);
        }

        public override void OnNew()
        {
            if (!CheckDbcSave())
            {
                return;
            }
            FilePath = string.Empty;
            SetDbc(new DBC { sendType = _binType });
            _isFileChanged = false;
            IsChanged = true;
            RefreshTitle();
        }

        public override void OnOpen()
        {
            if (!CheckDbcSave())
            {
                return;
            }
            string fileName = AskFileName(new OpenFileDialog(), "*.xml|*.xml", "BinData");
            if (fileName == null)
            {
                return;
            }
            DBC dbc = XmlDBC.LoadFile(fileName);
            if (dbc == null || dbc.sendType != _binType)
            {
                MessageBoxEx.ShowError(_loadFailed, Resource.error);
                return;
            }
            FilePath = fileName;
            SetDbc(dbc);
            _isFileChanged = false;
            IsChanged = true;
            RefreshTitle();
        }

        public override void OnSave()
        {
            OnDbcSave(false);
        }

        public override void OnSaveAs()
        {
            OnDbcSave(true);
        }

        /// <summary>
        /// 检查并写回 BinDbc
        /// </summary>
        public override bool OnOk()
        {
            DBC dbc = new DBC();
            if (!ToDbc(dbc, IsSelectMode))
            {
                return false;
            }
            BinDbc = dbc;
            return true;
        }

        /// <summary>
        /// 保存到文件; bSaveAs、没有路径或文件已不在时先选文件
        /// </summary>
        public bool OnDbcSave(bool bSaveAs)
        {
            try
            {
                if (bSaveAs || string.IsNullOrWhiteSpace(FilePath) || !System.IO.File.Exists(FilePath))
                {
                    string fileName = AskFileName(new SaveFileDialog { Title = Resource.save }, "*.xml|*.xml", "BinData");
                    if (fileName == null)
                    {
                        return false;
                    }
                    FilePath = fileName;
                }
                DBC dbc = new DBC();
                if (!ToDbc(dbc, false))
                {
                    return false;
                }
                XmlDBC.SaveFile(dbc, "", (int)_binType);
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

        private bool CheckDbcSave()
        {
            if (!_isFileChanged || MessageBoxEx.ShowQuestion(_changedAsk, Resource.ask) != MessageBoxResult.Yes)
            {
                return true;
            }
            return OnDbcSave(false);
        }

        private bool ToDbc(DBC dbc, bool bOnlySelect)
        {
            string strErr = CheckMsg();
            if (string.IsNullOrWhiteSpace(strErr))
            {
                strErr = CheckDataAdd();
            }
            if (!string.IsNullOrWhiteSpace(strErr))
            {
                MessageBoxEx.ShowError(strErr, Resource.error);
                return false;
            }
            DBC src = BinDbc;
            dbc.CanID = src.CanID;
            dbc.MsgChl = src.MsgChl;
            dbc.CommBaud = src.CommBaud;
            dbc.CommBoxType = src.CommBoxType;
            dbc.SetCanFd(src.CanFD, src.CanFDAccelerate);
            dbc.CycleMode = src.CycleMode;
            dbc.PackSend = src.PackSend;
            dbc.SendNum = src.SendNum;
            dbc.Interval = src.Interval;
            dbc.AdjacentInterval = src.AdjacentInterval;
            dbc.Remark = src.Remark;
            dbc.DBCFilePath = FilePath ?? string.Empty;
            dbc.sendType = _binType;
            ViewsToDbc(dbc, bOnlySelect);
            return true;
        }

        protected abstract IEnumerable<BinSendView> AllSendViews { get; }

        private string CheckDataAdd()
        {
            int iMsg = 0;
            foreach (BinSendView view in AllSendViews)
            {
                iMsg++;
                if (view.ListDataAdd.Count > DataAddModel.DataAddIndexMax)
                {
                    return string.Format(Resource2.MessageListLine, iMsg, string.Format(Resource1.DataAddSupportsMax, DataAddModel.DataAddIndexMax));
                }
                for (int i = 0; i < view.ListDataAdd.Count; i++)
                {
                    DataAddView add = view.ListDataAdd[i];
                    if (string.IsNullOrWhiteSpace(add.StartByte) || string.IsNullOrWhiteSpace(add.Len) || string.IsNullOrWhiteSpace(add.StepLen))
                    {
                        return string.Format(Resource2.MessageListLine, iMsg, string.Format(Resource2.RowOfTheDataIncrementListIsEmpty, i + 1, ""));
                    }
                }
            }
            return string.Empty;
        }
    }
}
