/*
 * Shared logic for the CAN and RS485 bin data pages. It holds one DBC in BinDbc, edited through
 * message views kept by the derived page, plus a data-increment table for the current message. The
 * constructor loads the DBC into the views through SetDbc. Commands change the views and call
 * OnEdit so the base marks the file unsaved. Saving to xml and OnOk both go through ToDbc, which
 * validates, copies BinDbc's communication settings and lets ViewsToDbc add the messages. Loading
 * a file of another send type is rejected.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Resource;
using Infrastructure.Core;
using WpfCommon.Models.NetComm;
using WpfControl.Utils;
using WpfStep.View.NetComm;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// CAN 与 RS485 的 bin 数据页共有的部分: 一个 bin 数据文件(DBC, xml)与选中报文的数据自增表
    /// </summary>
    public abstract class DbcBinDataViewModel : BinFileViewModel
    {
        /// <summary>
        /// This is the send type given to new files, required of loaded files and written on save.
        /// </summary>
        private readonly DBC.Type _binType;
        private readonly string _loadFailed;

        protected DbcBinDataViewModel(DBC dbc, WinBinData.ShowMode showMode, DBC.Type binType, string titlePrefix, string changedAsk, string loadFailed)
            : base(titlePrefix, "BinData", changedAsk)
        {
            _binType = binType;
            _loadFailed = loadFailed;
            ShowType = showMode;
            // A null dbc becomes an empty one, so ToDbc can always copy settings from BinDbc.
            BinDbc = dbc ?? new DBC();
            FilePath = BinDbc.DBCFilePath;
            // 控制工步里给的 dbc 只有选中的报文: 报文全表从它的文件读, 再勾上选中的
            if (IsSelectMode && System.IO.File.Exists(BinDbc.DBCFilePath))
            {
                DBC dbcSelect = BinDbc;
                SetDbc(XmlDBC.LoadFile(BinDbc.DBCFilePath) ?? new DBC());
                foreach (BinSendView view in AllSendViews)
                {
                    // A message in the full table is ticked when the given dbc holds a message
                    // with the same name.
                    view.Select = dbcSelect.messages.Exists(p => p.Name == view.Name);
                }
            }
            else
            {
                // Outside the select modes, or when the file no longer exists, only the messages
                // in the given dbc are shown.
                SetDbc(BinDbc);
            }
            // The title is built after FilePath is set and the views are loaded, so it shows the
            // path without a *.
            RefreshTitle();
        }

        public WinBinData.ShowMode ShowType { get; private set; }
        /// <summary>
        /// 控制工步与杂项配置只发送勾选的报文
        /// </summary>
        public bool IsSelectMode => ShowType == WinBinData.ShowMode.MiscConfig || ShowType == WinBinData.ShowMode.CtrlBinData;
        public DBC BinDbc { get; protected set; }
        public string DbcFilePath { get; set; }

        /// <summary>
        /// ListDataAdd is rebuilt by RefreshDataAdd. SelectDataAddModels holds the rows selected in
        /// the grid and is read by delete.
        /// </summary>
        public ObservableCollection<DataAddModel> ListDataAdd { get; set; } = new ObservableCollection<DataAddModel>();
        public List<DataAddModel> SelectDataAddModels { get; set; } = new List<DataAddModel>();
        public List<string> AddLenList { get; set; } = new List<string>();

        protected override string FilePath { get => DbcFilePath; set => DbcFilePath = value; }

        /// <summary>
        /// 数据自增表所属的报文
        /// </summary>
        protected abstract BinSendView CurrentSendView { get; }
        protected abstract IEnumerable<BinSendView> AllSendViews { get; }
        protected abstract void SetDbc(DBC dbc);
        protected abstract void NewMsg();
        protected abstract void DeleteSelectedMsg();
        /// <summary>
        /// 检查报文表, 没错返回空串
        /// </summary>
        protected abstract string CheckMsg();
        protected abstract void ViewsToDbc(DBC dbc, bool bOnlySelect);

        /// <summary>
        /// Each read of a command property creates a new command. Every command checks EnableEdit,
        /// so a read-only page ignores them.
        /// </summary>
        public ICommand AddMsgCmd => new RelayCommand(() => { if (EnableEdit) { NewMsg(); OnEdit(); } });
        public ICommand DeleteMsgCmd => new RelayCommand(() => { if (EnableEdit) { DeleteSelectedMsg(); RefreshDataAdd(); OnEdit(); } });

        public ICommand AddDataAddCmd => new RelayCommand(() =>
        {
            BinSendView view = CurrentSendView;
            if (!EnableEdit || view == null)
            {
                return;
            }
            // The new row is added to the view first, then the row models are rebuilt so the grid
            // and indexes follow.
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
                // The view objects behind the selected rows are removed; null selections are
                // skipped.
                view.ListDataAdd.Remove(item.DataAddView);
            }
            RefreshDataAdd();
            OnEdit();
        });

        protected void RefreshDataAdd()
        {
            BinSendView view = CurrentSendView;
            // The collection is replaced, not cleared. Index is the 1-based position, so three
            // increments get 1, 2 and 3. Any edit to a row marks the file unsaved.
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

        protected override void NewFile()
        {
            SetDbc(new DBC { sendType = _binType });
        }

        protected override bool LoadFile(string fileName)
        {
            DBC dbc = XmlDBC.LoadFile(fileName);
            // A file of a different send type counts as a failed load, just like an unreadable
            // one.
            if (dbc == null || dbc.sendType != _binType)
            {
                MessageBoxEx.ShowError(_loadFailed, Resource.error);
                return false;
            }
            SetDbc(dbc);
            return true;
        }

        protected override bool SaveToFile()
        {
            DBC dbc = new DBC();
            // Every message is written regardless of ticks. A failed check returns false before
            // anything is written.
            return ToDbc(dbc, false) && XmlDBC.SaveFile(dbc, "", (int)_binType);
        }

        /// <summary>
        /// 保存到文件; bSaveAs、没有路径或文件已不在时先选文件
        /// </summary>
        public bool OnDbcSave(bool bSaveAs)
        {
            return SaveFile(bSaveAs);
        }

        /// <summary>
        /// 检查并写回 BinDbc
        /// </summary>
        public override bool OnOk()
        {
            DBC dbc = new DBC();
            // In the select modes, only ticked messages go into the result. BinDbc is replaced
            // only when the check passes, so a failed OK keeps the previous one.
            if (!ToDbc(dbc, IsSelectMode))
            {
                return false;
            }
            BinDbc = dbc;
            return true;
        }

        private bool ToDbc(DBC dbc, bool bOnlySelect)
        {
            // Data-increment rows are checked only when the message table passes, so one error is
            // shown at a time.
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
            // Settings this page does not edit are copied from the current BinDbc, so both saving
            // and OK keep them.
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
            // A null path is stored as an empty string.
            dbc.DBCFilePath = FilePath ?? string.Empty;
            dbc.sendType = _binType;
            ViewsToDbc(dbc, bOnlySelect);
            return true;
        }

        private string CheckDataAdd()
        {
            int iMsg = 0;
            foreach (BinSendView view in AllSendViews)
            {
                iMsg++;
                // Messages are numbered from 1 in AllSendViews order. For example, if the third
                // message has more rows than DataAddIndexMax, message 3 is reported.
                if (view.ListDataAdd.Count > DataAddModel.DataAddIndexMax)
                {
                    return string.Format(Resource2.MessageListLine, iMsg, string.Format(Resource1.DataAddSupportsMax, DataAddModel.DataAddIndexMax));
                }
                for (int i = 0; i < view.ListDataAdd.Count; i++)
                {
                    DataAddView add = view.ListDataAdd[i];
                    // Each row needs a start byte, a length and a step length. The first blank row
                    // found is reported with its 1-based row number.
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
