/*
 * A WPF popup lets the user map the CAN and RS485 signals of one communication box onto test
 * channels. The constructor hands the channel list, box parameters and client to a
 * CanFdEditService, and the Loaded handler builds the rows that the grids bind to. Each grid's
 * SelectionChanged handler copies its selected rows into a private list. The map and delete
 * commands turn those lists into zero-based row positions, pass them to the service, then refresh
 * every channel row. OK and Cancel close the window and set DialogResult only when it was shown
 * modally.
 */
using Common;
using Infrastructure.Core;
using Network;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.ComponentModel;


namespace WpfStep.View.NetComm
{
    using System.Windows;
    using System.Windows.Controls;
    using ViewModel.NetComm;
    using WpfCommon;
    using WpfControl.Controls;

    /// <summary>
    /// WinCanFDEdit.xaml 的交互逻辑
    /// </summary>
    public partial class WinCanFDEdit : WindowPopup, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for StartType; the setter raises PropertyChanged only when the value
        /// actually changes.
        /// </summary>
        private WinStartType _startType;
        public WinStartType StartType
        {
            get { return this._startType; }
            set
            {
                if (this._startType == value)
                    return;
                this._startType = value;
                OnPropertyChanged(nameof(this.StartType));
            }
        }
        /// <summary>
        /// Besides its own name, the setter raises change for the three command properties, so
        /// bindings read them again and receive new RelayCommand instances, because each getter
        /// builds a new one.
        /// </summary>
        public ObservableCollection<CommChannelModel> ListChannel { get => _listChannel; set { if (object.Equals((object) ListChannel, (object) value)) return; _listChannel = value; OnPropertyChanged(nameof(this.MapToChlCmd)); OnPropertyChanged(nameof(this.DeleteMapCmd)); OnPropertyChanged(nameof(this.DeleteAllMapCmd)); OnPropertyChanged(nameof(ListChannel)); } }
        /// <summary>
        /// The guard uses object.Equals, and List does not override Equals, so only assigning the
        /// same list instance is ignored.
        /// </summary>
        public List<CanFDEditSignalModel> ListCan { get => _listCan; set { if (object.Equals((object) ListCan, (object) value)) return; _listCan = value; OnPropertyChanged(nameof(MapToChlCmd)); OnPropertyChanged(nameof(ListCan)); } }
        public List<CanFDEditSignalModel> ListRs485 { get => _listRs485; set { if (object.Equals((object) ListRs485, (object) value)) return; _listRs485 = value; OnPropertyChanged(nameof(MapToChlCmd)); OnPropertyChanged(nameof(ListRs485)); } }

        ObservableCollection<CommChannelModel> _listChannel = new ObservableCollection<CommChannelModel>();
        /// <summary>
        /// Mirrors the channel grid's current selection and is rebuilt on every SelectionChanged;
        /// it is not bound to the view.
        /// </summary>
        List<CommChannelModel> ListSelectedChl = new List<CommChannelModel>();
        List<CanFDEditSignalModel> _listCan = new List<CanFDEditSignalModel>();
        List<CanFDEditSignalModel> ListSelectedCan = new List<CanFDEditSignalModel>();
        List<CanFDEditSignalModel> _listRs485 = new List<CanFDEditSignalModel>();
        List<CanFDEditSignalModel> ListSelectedRs485 = new List<CanFDEditSignalModel>();

        /// <summary>
        /// Receives the channel list, box parameters and client, and is given every mapping request
        /// made by the commands.
        /// </summary>
        CanFdEditService _canFdEditeService;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 构造CAN FD编辑窗口
        /// </summary>
        /// <param name="listchl">通道信息</param>
        /// <param name="boxParam">Box参数</param>
        /// <param name="currentClient">当前客户端</param>
        public WinCanFDEdit(List<Common.Channel> listchl, CommBoxParam boxParam, Client currentClient)
        {
            InitializeComponent();
            // The service is filled here, before Loaded runs, because the Loaded handler reads
            // listChl and boxParam from it.
            _canFdEditeService = new CanFdEditService();
            _canFdEditeService.listChl = listchl;
            _canFdEditeService.boxParam = boxParam;
            _canFdEditeService.CurrentClient = currentClient;
            Loaded += WinCanFDEdit_Loaded;

        }
        /// <summary>
        /// 窗口加载：
        ///  通道初始化
        ///  CAN/RS485信号初始化
        /// </summary>
        private void WinCanFDEdit_Loaded(object sender, RoutedEventArgs e)
        {
            // Assigning through the setter replaces the whole collection, so bindings see a new
            // instance rather than one cleared and filled again.
            this.ListChannel = new ObservableCollection<CommChannelModel>();
            foreach (var chl in this._canFdEditeService.listChl)
            {
                this.ListChannel.Add(new CommChannelModel(chl));
            }
            // Numbering starts at 1, so the first channel gets Index 1. Refresh is called after
            // Index is set so that the row reflects its final state.
            for (int i = 0; i < this.ListChannel.Count; i++)
            {
                this.ListChannel[i].Index = i + 1;
                this.ListChannel[i].Refresh();
            }
            this.ListCan = new List<CanFDEditSignalModel>();
            this.ListRs485 = new List<CanFDEditSignalModel>();
            // The loop runs four times, producing CAN_1 to CAN_4 and RS485_1 to RS485_4. Every row
            // has the box IP and has the box MAC as its Name.
            var index = (byte) 1;
            for (int i = 0; i < 4; ++i)
            {
                var canSignalName = string.Format("CAN_{0}", index);
                var rsSignal_Name = string.Format("RS485_{0}", index);
                this.ListCan.Add(new CanFDEditSignalModel()
                {
                    Index = index,
                    IP = this._canFdEditeService.boxParam.BoxIP,
                    Name = this._canFdEditeService.boxParam.BoxMac,
                    SignalName = canSignalName,
                });
                this.ListRs485.Add(new CanFDEditSignalModel()
                {
                    Index = index,
                    IP = this._canFdEditeService.boxParam.BoxIP,
                    Name = this._canFdEditeService.boxParam.BoxMac,
                    SignalName = rsSignal_Name,
                });
                ++index;
            }
            // DataContext is set only after both plain lists are filled. A List raises no
            // notification on Add, so bindings must first read the lists once they are complete.
            this.DataContext = this;

        }

        /// <summary>
        /// 映射到通道
        /// </summary>
        public ICommand MapToChlCmd
        {
            get
            {
                // The parameter is compared after lowercasing, so "CAN" and "can" both select the
                // CAN branch. Any value other than can or rs485 maps nothing but still refreshes
                // the channels.
                return new RelayCommand<string>(t =>
                {
                    if (t.ToLower() == "can")
                    {
                        var ListSelectIndex = this.GetSelectIndexCan();
                        var listSelectChlIndex = this.GetSelectIndexChl();
                        // The service receives positions, not models. For example, selecting CAN_2
                        // and CAN_4 with the first channel selected passes [1,3] and [0].
                        this._canFdEditeService.SetSelectMap(ListSelectIndex, listSelectChlIndex, Type.CAN);
                    }
                    else if (t.ToLower() == "rs485")
                    {
                        var ListSelectIndex = this.GetSelectIndexRs485();
                        var listSelectChlIndex = this.GetSelectIndexChl();
                        this._canFdEditeService.SetSelectMap(ListSelectIndex, listSelectChlIndex, Type.RS485);
                    }
                    this.RefreshDisplay();
                });
            }
        }
        /// <summary>
        /// 删除映射
        /// </summary>
        public ICommand DeleteMapCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Deleting looks only at the selected channels; any CAN or RS485 selection is
                    // ignored here.
                    List<int> ListSelectIndex = this.GetSelectIndexChl();
                    this._canFdEditeService.DelelteSelectMap(ListSelectIndex);
                    this.RefreshDisplay();
                });
            }
        }

        /// <summary>
        /// 删除全部映射
        /// </summary>
        public ICommand DeleteAllMapCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Clears every mapping in the service regardless of selection, then refreshes
                    // the rows so they show the cleared state.
                    this._canFdEditeService.DeleteAllMap();
                    this.RefreshDisplay();
                });

            }
        }
        /// <summary>
        /// 获取选中CAN信号的索引
        /// </summary>
        /// <returns>索引</returns>
        private List<int> GetSelectIndexCan()
        {
            // Positions come back in selection order, not sorted. IndexOf uses reference equality
            // here, because the model does not override Equals.
            var arr = new List<int>();
            foreach (var canEditModel in this.ListSelectedCan)
            {
                arr.Add(this.ListCan.IndexOf(canEditModel));
            }

            return arr;
        }
        /// <summary>
        /// 获取选中RS485信号的索引
        /// </summary>
        /// <returns></returns>
        private List<int> GetSelectIndexRs485()
        {
            // Works like GetSelectIndexCan, but on the RS485 selection and list.
            var arr = new List<int>();
            foreach (var canEditModel in this.ListSelectedRs485)
            {
                arr.Add(this.ListRs485.IndexOf(canEditModel));
            }

            return arr;
        }
        /// <summary>
        /// 获取选中通道的索引
        /// </summary>
        /// <returns></returns>
        private List<int> GetSelectIndexChl()
        {
            // Returns zero-based positions in ListChannel, while the Index shown on each row
            // starts at 1.
            var arr = new List<int>();
            foreach (var chlModel in this.ListSelectedChl)
            {
                arr.Add(this.ListChannel.IndexOf(chlModel));
            }

            return arr;
        }
        /// <summary>
        /// 刷新
        /// </summary>
        private void RefreshDisplay()
        {
            // Only the channel rows are refreshed, because the mapping result is shown on them;
            // the signal rows never change after loading.
            foreach (var chlModel in this.ListChannel)
            {
                chlModel.Refresh();
            }
        }

        /// <summary>
        /// 确定配置
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // WPF accepts a DialogResult only on a window opened with ShowDialog and throws
            // otherwise, so the flag is set only when the window is modal.
            if (WindowBase.IsModal(this))
            {
                this.DialogResult = true;
            }
            this.Close();
        }

        /// <summary>
        /// 取消配置
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // The cancel path follows the same modal check, reporting false to the caller before
            // closing.
            if (WindowBase.IsModal(this))
            {
                this.DialogResult = false;
            }
            this.Close();
        }

        /// <summary>
        /// 改变CAN编辑信号选项——记录选中的信号
        /// </summary>
        private void datagridCan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing before copying keeps the list an exact mirror of the grid. The cast expects
            // every grid item to be a CanFDEditSignalModel.
            this.ListSelectedCan.Clear();
            foreach (var item in this.datagridCan.SelectedItems)
            {
                this.ListSelectedCan.Add((CanFDEditSignalModel)item);
            }
        }

        /// <summary>
        /// 改变RS485编辑信号选项——记录选中的信号
        /// </summary>
        private void datagridRs485_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same mirroring as for the CAN grid, applied to the RS485 selection.
            this.ListSelectedRs485.Clear();
            foreach (var item in this.datagridRs485.SelectedItems)
            {
                this.ListSelectedRs485.Add((CanFDEditSignalModel)item);
            }
        }

        /// <summary>
        /// 改变选中的映射通道——记录选中的通道
        /// </summary>
        private void datagridChl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Used by all mapping and delete commands; an empty selection passes an empty position
            // list to the service.
            this.ListSelectedChl.Clear();
            foreach (var item in this.datagridChl.SelectedItems)
            {
                this.ListSelectedChl.Add((CommChannelModel)item);
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising the event a no-op when nothing is
            // subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    /// <summary>
    /// CAN FD编辑信号：索引|IP|名称|信号名称|
    /// </summary>
    public class CanFDEditSignalModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Signal row: each setter returns early on an equal value, so PropertyChanged fires only
        /// on real changes. Strings are compared ordinally, so case differences count as changes.
        /// </summary>
        private int _index = default(int);
        private string _ip;
        private string _name;
        private string _signalName;
        public int Index { get => _index; set { if (_index == value) return; _index = value; OnPropertyChanged(nameof(Index)); } }
        public string IP { get => _ip; set { if (string.Equals(_ip, value, StringComparison.Ordinal)) return; _ip = value; OnPropertyChanged(nameof(IP)); } }
        public string Name { get => _name; set { if (string.Equals(_name, value, StringComparison.Ordinal)) return; _name = value; OnPropertyChanged(nameof(Name)); } }
        public string SignalName { get => _signalName; set { if (string.Equals(_signalName, value, StringComparison.Ordinal)) return; _signalName = value; OnPropertyChanged(nameof(SignalName)); } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
