/*
 * Holds the CAN bin send table. SetDbc wraps each DBC message in a BinMsgView and a numbered
 * BinMsgModel. The data-increment view follows the first selected row through CurrentSendView.
 * Edits on any row call OnEdit. Before saving, CheckMsg rejects a zero ID or empty data, and
 * ViewsToDbc writes the rows back as DBC messages, either all of them or only those flagged
 * IsSelect.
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
    /// CAN bin 数据页: 发送的报文(ID、数据、帧类型、发送方式与次数、间隔)与选中报文的数据自增
    /// </summary>
    public class UcBinDataEditViewModel : DbcBinDataViewModel
    {
        private List<BinMsgModel> _selectBinMsgModels = new List<BinMsgModel>();

        public UcBinDataEditViewModel(DBC dbc, WinBinData.ShowMode showMode)
            : base(dbc, showMode, DBC.Type.Bin, "CAN", Resource.CANBinaryFileHasChangedWhetherToSave, Resource.FailedToLoadCANBinaryFile)
        {
        }

        public ObservableCollection<BinMsgModel> ListBinMsg { get; set; } = new ObservableCollection<BinMsgModel>();

        /// <summary>
        /// 发送表中选中的报文; 数据自增表显示第一条的
        /// </summary>
        public List<BinMsgModel> SelectBinMsgModels
        {
            get => _selectBinMsgModels;
            set
            {
                // A null selection becomes an empty list, so CurrentSendView and DeleteSelectedMsg
                // never see null. Every assignment refreshes the data-increment table.
                _selectBinMsgModels = value ?? new List<BinMsgModel>();
                RefreshDataAdd();
            }
        }

        /// <summary>
        /// Null entries in the selection are skipped, and with nothing selected the result is null.
        /// </summary>
        protected override BinSendView CurrentSendView => SelectBinMsgModels.FirstOrDefault(p => p != null)?.BinMsgView;

        protected override IEnumerable<BinSendView> AllSendViews => ListBinMsg.Select(p => p.BinMsgView);

        protected override void SetDbc(DBC dbc)
        {
            BinDbc = dbc;
            ListBinMsg = new ObservableCollection<BinMsgModel>();
            foreach (DBCMessage msg in dbc.messages)
            {
                AddModel(new BinMsgView(msg));
            }
            // Resetting the selection clears the data-increment table for the rebuilt rows.
            SelectBinMsgModels = new List<BinMsgModel>();
        }

        private void AddModel(BinMsgView view)
        {
            var model = new BinMsgModel(view) { Index = ListBinMsg.Count + 1 };
            model.PropertyChanged += (s, e) => OnEdit();
            ListBinMsg.Add(model);
        }

        protected override void NewMsg()
        {
            AddModel(new BinMsgView(true));
        }

        protected override void DeleteSelectedMsg()
        {
            foreach (BinMsgModel item in SelectBinMsgModels.Where(p => p != null))
            {
                ListBinMsg.Remove(item);
            }
            // The remaining rows are renumbered from 1; for example, deleting row 2 of 4 leaves
            // rows numbered 1, 2 and 3.
            for (int i = 0; i < ListBinMsg.Count; i++)
            {
                ListBinMsg[i].Index = i + 1;
            }
            SelectBinMsgModels = new List<BinMsgModel>();
        }

        /// <summary>
        /// ID 不能为 0, 数据不能为空
        /// </summary>
        protected override string CheckMsg()
        {
            List<BinMsgView> list = ListBinMsg.Select(p => p.BinMsgView).ToList();
            int iIndex = list.FindIndex(p => p.ID == 0);
            if (iIndex != -1)
            {
                return string.Format(Resource2.LineIs0, "ID", iIndex + 1);
            }
            iIndex = list.FindIndex(p => string.IsNullOrWhiteSpace(p.strData));
            if (iIndex != -1)
            {
                return string.Format(Resource2.LineIsEmpty, "Data", iIndex + 1);
            }
            return string.Empty;
        }

        protected override void ViewsToDbc(DBC dbc, bool bOnlySelect)
        {
            // With bOnlySelect, each row's IsSelect flag decides what is written, not the table
            // selection in SelectBinMsgModels.
            dbc.messages = ListBinMsg.Where(p => !bOnlySelect || p.IsSelect).Select(p => p.BinMsgView.ToMessage()).ToList();
        }
    }
}
