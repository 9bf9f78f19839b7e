/*
 * Edits the RS485 binary send data: each message of the given DBC is wrapped as an
 * Rs485BinMsgModel in ListBinMsg, and any property change on a model marks the page as edited. The
 * base class is given the selected and all message views through CurrentSendView and AllSendViews.
 * CheckMsg validates names and request data before ViewsToDbc writes the messages back. Choosing a
 * message, or changing its data type, must be followed by OnSelectBinMsgModelChanged so the ASCII
 * flag and the data-increment list are rebuilt.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.Resource;
using WpfCommon.Models.NetComm;
using WpfStep.View.NetComm;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// RS485 bin 数据页: 发送的报文(请求数据、数据类型、输入类型、间隔、应答头尾与长度)与选中报文的数据自增
    /// </summary>
    public class UcRs485BinDataEditViewModel : DbcBinDataViewModel
    {
        private DataAddModel _selectedDataAdd;

        public UcRs485BinDataEditViewModel(DBC dbc, WinBinData.ShowMode showMode)
            : base(dbc, showMode, DBC.Type.Rs485Bin, "RS485", Resource.RS485BinaryFileHasChangedWhetherToSave, Resource.FailedToLoadRS485BinaryFile)
        {
        }

        public ObservableCollection<Rs485BinMsgModel> ListBinMsg { get; set; } = new ObservableCollection<Rs485BinMsgModel>();

        public List<string> ListDataType { get; } = DBC.DefaultSignalDataType.Select(p => DBC.SignalDataTypeStr(p)).ToList();

        public List<string> ListInputType { get; } = DBC.DefaultInputType.Select(p => DBC.InputTypeStr(p)).ToList();

        /// <summary>
        /// 选中报文是 ASCII 数据时数据自增才有数据格式
        /// </summary>
        public bool IsAsciiData { get; set; }

        public Rs485BinMsgModel SelectBinMsgModel { get; set; }

        public DataAddModel SelectedDataAdd
        {
            get => _selectedDataAdd;
            set
            {
                _selectedDataAdd = value;
                // SelectDataAddModels always holds zero or one item, so a single-selection control
                // and the base's list-based handling stay in step; null gives an empty list.
                SelectDataAddModels = value == null ? new List<DataAddModel>() : new List<DataAddModel> { value };
            }
        }

        protected override BinSendView CurrentSendView => SelectBinMsgModel?.View;

        protected override IEnumerable<BinSendView> AllSendViews => ListBinMsg.Select(p => p.View);

        /// <summary>
        /// 选中的报文或其数据类型改变: 重列数据自增
        /// </summary>
        public void OnSelectBinMsgModelChanged()
        {
            // True only when a message is selected and its view's data type is ASCII; no selection
            // counts as not ASCII.
            IsAsciiData = SelectBinMsgModel != null && SelectBinMsgModel.View.DataType == (byte)DBC.SignalDataType.ASCII;
            RefreshDataAdd();
        }

        protected override void SetDbc(DBC dbc)
        {
            BinDbc = dbc;
            // A new collection replaces the old one, so models and their edit subscriptions from a
            // previous definition are dropped with it.
            ListBinMsg = new ObservableCollection<Rs485BinMsgModel>();
            foreach (DBCMessage msg in dbc.messages)
            {
                AddModel(new Rs485BinMsgView(msg));
            }
            // Selection is cleared because the previously selected model is no longer in the list.
            SelectBinMsgModel = null;
        }

        private void AddModel(Rs485BinMsgView view)
        {
            // Index is the 1-based row number shown, taken from the count before the add, for
            // example the third model added gets 3.
            var model = new Rs485BinMsgModel(view) { Index = ListBinMsg.Count + 1 };
            // Any property edit on the model flags the page as edited through OnEdit.
            model.PropertyChanged += (s, e) => OnEdit();
            ListBinMsg.Add(model);
        }

        protected override void NewMsg()
        {
            AddModel(new Rs485BinMsgView(true));
        }

        protected override void DeleteSelectedMsg()
        {
            if (SelectBinMsgModel == null)
            {
                return;
            }
            ListBinMsg.Remove(SelectBinMsgModel);
            // Remaining rows are renumbered 1..n so there is no gap after a deletion, for example
            // deleting row 2 of 4 turns rows 3 and 4 into 2 and 3.
            for (int i = 0; i < ListBinMsg.Count; i++)
            {
                ListBinMsg[i].Index = i + 1;
            }
            SelectBinMsgModel = null;
        }

        /// <summary>
        /// 名称与请求数据不能为空
        /// </summary>
        protected override string CheckMsg()
        {
            List<Rs485BinMsgView> list = ListBinMsg.Select(p => p.View).ToList();
            // All names are checked before any request data, so an empty name on row 5 is reported
            // ahead of empty data on row 1.
            int iIndex = list.FindIndex(p => string.IsNullOrWhiteSpace(p.Name));
            if (iIndex != -1)
            {
                return string.Format(Resource2.LineIsEmpty, "Name", iIndex + 1);
            }
            iIndex = list.FindIndex(p => string.IsNullOrWhiteSpace(p.strReqData));
            if (iIndex != -1)
            {
                return string.Format(Resource2.LineIsEmpty, "Data", iIndex + 1);
            }
            return string.Empty;
        }

        protected override void ViewsToDbc(DBC dbc, bool bOnlySelect)
        {
            // With bOnlySelect only rows whose IsSelect is set are written; otherwise every row is
            // written, in list order.
            dbc.messages = ListBinMsg.Where(p => !bOnlySelect || p.IsSelect).Select(p => p.View.ToMessage()).ToList();
        }
    }
}
