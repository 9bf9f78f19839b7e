/*
 * Backs the communication-box dialog: InitOnLoad wraps each channel in a numbered row, then adds
 * one box entry for each distinct non-empty box IP found on those channels. The add command
 * appends and selects the box returned by a dialog. The delete and edit-map commands act on
 * SelectedCommBox and then refresh every channel row, so mappings changed by the service or the
 * dialog show up. The constructor keeps a reference to the caller's channel list rather than a
 * copy, so map edits made through it reach the caller's Channel objects.
 */
using Common;
using Infrastructure.Core;
using Network;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using WpfStep.View.NetComm;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// 网络参数设置: 通讯盒列表(添加/删除), 选中通讯盒的口到通道的映射
    /// </summary>
    public class WinCommunicationParamSetViewModel : INotifyPropertyChanged
    {
        private readonly Client _client;
        private readonly List<Channel> _listChl;
        private CommBoxParam _selectedCommBox;

        public WinCommunicationParamSetViewModel(Client client, List<Channel> listChl)
        {
            _client = client;
            // A null channel list becomes an empty one, so the LINQ queries and loops below never
            // see null.
            _listChl = listChl ?? new List<Channel>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<CommBoxParam> ListCommBox { get; } = new ObservableCollection<CommBoxParam>();

        public CommBoxParam SelectedCommBox { get => _selectedCommBox; set { if (_selectedCommBox == value) return; _selectedCommBox = value; OnPropertyChanged(nameof(SelectedCommBox)); } }

        public ObservableCollection<CommChannelModel> ListChannel { get; } = new ObservableCollection<CommChannelModel>();

        /// <summary>
        /// 通道表中选中的通道, 编辑映射时只给这些通道(未选时给全部通道)
        /// </summary>
        public List<CommChannelModel> SelectedChannelList { get; set; } = new List<CommChannelModel>();

        public void InitOnLoad()
        {
            // Exceptions are logged and not rethrown, so a failure can leave ListChannel partly
            // filled and the box list not updated.
            try
            {
                ListChannel.Clear();
                foreach (Channel chl in _listChl)
                {
                    // Index comes from the count before Add, so the rows are numbered from 1: the
                    // first gets 1, the second 2.
                    ListChannel.Add(new CommChannelModel(chl) { Index = ListChannel.Count + 1 });
                }
                GetCommBoxParam();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 通道已接的通讯盒补进列表(已有的保留, 选中项不变)
        /// </summary>
        public void GetCommBoxParam()
        {
            // Blank and null IPs are skipped and repeats are merged: channels with IPs A, empty, A
            // and B give A and B once each.
            foreach (string ip in _listChl.Select(p => p.CommBoxIP).Where(p => !string.IsNullOrEmpty(p)).Distinct())
            {
                // The match is on the exact IP string, and existing entries keep their parameters,
                // so calling this again adds only IPs not yet listed.
                if (!ListCommBox.Any(p => p.BoxIP == ip))
                {
                    ListCommBox.Add(new CommBoxParam { BoxIP = ip });
                }
            }
        }

        /// <summary>
        /// A new RelayCommand is built every time the property is read.
        /// </summary>
        public ICommand AddCommBoxCmd => new RelayCommand(() =>
        {
            var win = new WinAddCommBox();
            // The dialog is given the IPs already listed.
            win.ListCommBoxIp = ListCommBox.Select(p => p.BoxIP).ToList();
            // ShowDialog returns bool?, so only an explicit true counts; a null result box is
            // ignored as well.
            if (win.ShowDialog() == true && win.commBoxEdit != null)
            {
                ListCommBox.Add(win.commBoxEdit);
                SelectedCommBox = win.commBoxEdit;
            }
        });

        public ICommand DeleteCommBoxCmd => new RelayCommand(() =>
        {
            if (SelectedCommBox == null)
            {
                return;
            }
            // 删除通讯盒同时删除通道到它的映射
            var service = new CanFdEditService { listChl = _listChl, boxParam = SelectedCommBox, CurrentClient = _client };
            // The service is built from SelectedCommBox, so the maps are deleted before the box is
            // removed and the selection cleared.
            service.DeleteAllMap();
            ListCommBox.Remove(SelectedCommBox);
            SelectedCommBox = null;
            RefreshChannel();
        });

        public ICommand EditMapCmd => new RelayCommand(() =>
        {
            if (SelectedCommBox == null)
            {
                return;
            }
            // When no rows are selected, the caller's own list is passed, so the dialog's edits
            // land on those Channel objects.
            List<Channel> listChl = SelectedChannelList.Count > 0 ? SelectedChannelList.Select(p => p.Channel).ToList() : _listChl;
            var win = new WinCanFDEdit(listChl, SelectedCommBox, _client);
            win.ShowDialog();
            // The rows are refreshed whatever the dialog returns, because the dialog may have
            // changed the channels before it closed.
            RefreshChannel();
        });

        private void RefreshChannel()
        {
            foreach (CommChannelModel model in ListChannel)
            {
                model.Refresh();
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
