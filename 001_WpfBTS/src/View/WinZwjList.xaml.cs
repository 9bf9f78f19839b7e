/*
 * Finds network units over UDP and lets the user edit a chosen unit's addresses. Search clears all
 * state and sends a search message, and each reply reaches Udp_ClientAppEvent, where com2net
 * decodes it. Replies with CmdID 256 are cached in dicCom under "{IP}_{MAC}" and added to
 * TreeNodes in ascending SvrIP32 order. Selecting a node fills Infos with six fixed-order rows
 * from the cached entry. Button_Click_1 validates the edited rows, and Set then encodes a modify
 * message and sends it to the unit's reported IP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Net.Sockets;
using ZwjList;
using WpfBTS.Models;
using Infrastructure.Utils;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using WpfCommon.Models;
namespace WpfBTS.View
{
    /// <summary>
    /// WinZwjList.xaml 的交互逻辑
    /// </summary>
    public partial class WinZwjList : WpfControl.Controls.WindowPopup , INotifyPropertyChanged
    {
        /// <summary>
        /// Created in the constructor, raises ClientAppEvent for incoming replies, and is disposed
        /// in OnClosed.
        /// </summary>
        Udp udp;
        /// <summary>
        /// Raised by the SelectedNode setter after status marking; the constructor hooks it to
        /// rebuild Infos.
        /// </summary>
        public event Action<DeviceTreeNode> SelectedNodeChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        ThreadSafeObservableCollection<DeviceTreeNode> _treeNodes = new ThreadSafeObservableCollection<DeviceTreeNode>();
        //树的节点
        public ThreadSafeObservableCollection<DeviceTreeNode> TreeNodes
        {
            get
            {
                return _treeNodes;
            }
            set
            {
                // Assigning the same instance raises no change notification.
                if (Equals(_treeNodes, value))
                {
                    return;
                }
                _treeNodes = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(TreeNodes)));
            }
        }
       
        DeviceTreeNode _selectedNode;
        public DeviceTreeNode SelectedNode
        {
            get
            {
                return _selectedNode;
            }
            set
            {
                if (Equals(_selectedNode, value))
                {
                    return;
                }
                _selectedNode = value;

                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(SelectedNode)));
                // Resets every node before marking the new one, so within this setter only the new
                // selection ends up with Select status.
                foreach (DeviceTreeNode item in TreeNodes)
                {
                    item.StatusType = WpfCommon.DeviceTreeNodeStatusType.Normal;
                }

                if (_selectedNode != null)
                {
                    _selectedNode.StatusType = WpfCommon.DeviceTreeNodeStatusType.Select;
                }


                // Raised after the status updates, so the handler sees the final statuses; a null
                // selection is still passed on.
                SelectedNodeChanged?.Invoke(_selectedNode);
            }
        }

        /// <summary>
        /// Rows are always added in this order, because Button_Click_1 reads indices 1, 3, 4 and 5
        /// as unit IP, server IP, mask and gateway.
        /// </summary>
        ThreadSafeObservableCollection<ZwjServerInfoModel> _infos = new ThreadSafeObservableCollection<ZwjServerInfoModel>();
        public ThreadSafeObservableCollection<ZwjServerInfoModel> Infos
        {
            get
            {
                return _infos;
            }
            set
            {
                if (Equals(_infos, value))
                {
                    return;
                }
                _infos = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(Infos)));
            }
        }
       
        /// <summary>
        /// Key is "{IP}_{MAC}", where IP is the address the unit reports.
        /// </summary>
        Dictionary<string, com2net> dicCom = new Dictionary<string, com2net>();
        public WinZwjList()
        {
            InitializeComponent();
            SelectedNodeChanged += WinZwjList_SelectedNodeChanged;
            udp = new Udp();
            // The reply handler is attached before Search sends, so no reply to the first search
            // is missed.
            udp.ClientAppEvent += Udp_ClientAppEvent;
            Search();
            DataContext = this;
        }

        private void WinZwjList_SelectedNodeChanged(DeviceTreeNode seled)
        {
            if(seled == null)
            {
                return;
            }
            // Cleared before the lookup, so a node without a cached entry leaves an empty grid,
            // which Button_Click_1 then rejects.
            this.Infos.Clear();
            string key = string.Format("{0}_{1}", seled.SvrIP, seled.MacAddr);
            if (dicCom.ContainsKey(key))
            {
                var com = dicCom[key];
                this.Infos.Add(new ZwjServerInfoModel { Property = Common.Resource.Resource.zwjID, Value = com.Dev_ID.ToString(), ReadOnly=true});
                this.Infos.Add(new ZwjServerInfoModel { Property = Common.Resource.Resource.zwjIP, Value = com.GetMidIP(),ReadOnly=false });
                this.Infos.Add(new ZwjServerInfoModel { Property = Common.Resource.Resource.zwjMACAddress, Value = com.GetMac(), ReadOnly = true });
                this.Infos.Add(new ZwjServerInfoModel { Property = Common.Resource.Resource.zwjServerIP, Value = com.GetServerIP() , ReadOnly = false});
                this.Infos.Add(new ZwjServerInfoModel { Property = Common.Resource.Resource.subnetmask, Value = com.GetSubnetmask(), ReadOnly = false } );
                this.Infos.Add(new ZwjServerInfoModel { Property = Common.Resource.Resource.defaultGateWay, Value = com.GetGateway() , ReadOnly = false});
            }
            
        }
        private void Udp_ClientAppEvent(byte[] msg, string strOppositeIP)
        {
            // Any decoding or list-update failure is logged and swallowed, so one bad packet does
            // not stop later replies.
            try
            {
                com2net com = new com2net();
                com.DecodeValue(msg);
                // Only CmdID 256 adds a node; any other command is only logged at debug level.
                if(com.CmdID == 256)
                {
                    var strIP = com.GetMidIP();
                    // A reported IP that differs from the sender's address is logged, but the
                    // entry is still keyed by the reported IP.
                    if(!string.Equals(strOppositeIP,strIP))
                    {
                        Common.LogFile.LogErr(string.Format("中位机实际IP为{0}, 返回IP为{1}", strOppositeIP, strIP));
                    }
                    var mac = com.GetMac();
                    var key = string.Format("{0}_{1}", strIP, mac);
                    // Repeated replies with the same reported IP and MAC are ignored.
                    if(!dicCom.ContainsKey(key))
                    {
                        dicCom.Add(key, com);
                        DeviceTreeNode net = new DeviceTreeNode { SvrIP = strIP, MacAddr = mac , NodeType = WpfCommon.DeviceTreeNodeType.Common , StatusType = default(WpfCommon.DeviceTreeNodeStatusType)};

                        bool bInsert = false;
                        // Inserts before the first node with a larger SvrIP32; with nodes .5 and
                        // .20, a new .10 lands at index 1, and an equal address goes after its
                        // twin.
                        for (int i = 0; i < TreeNodes.Count; i++)
                        {
                            if (this.TreeNodes[i].SvrIP32 > net.SvrIP32)
                            {
                                this.TreeNodes.Insert(i, net);
                                bInsert = true;
                                break;
                            }
                        }
                        if (!bInsert)
                        {
                            this.TreeNodes.Add(net);
                        }
                        if (TreeNodes.Count > 0)
                        {
                            // Each new node moves the selection back to the lowest address, which
                            // rebuilds Infos.
                            this.SelectedNode = TreeNodes.FirstOrDefault();
                        }
                    }
                }
                else
                {
                    Common.LogFile.LogDebug(string.Format("IP:{0} cmd:{1}", strOppositeIP , com.CmdID));
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }
        private void Search()
        {
            // Clearing all three stores means the list is rebuilt only from replies received after
            // this search.
            this.TreeNodes.Clear();
            dicCom.Clear();
            this.Infos.Clear();
            List<byte> buff = new List<byte>();
            com2net com = new com2net();
            com.EncodeSearch(buff);
            // Sent without a target address, unlike the directed send in Set.
            udp.Send(buff.ToArray());
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Needs a selection and all six rows, since the indexed reads below depend on them.
            if (this.SelectedNode == null || Infos.Count != 6)
            {
                WpfControl.Utils.MessageBoxEx.ShowError(Common.Resource.Resource.NoZwjIPSelected, Common.Resource.Resource.error);
                return;
            }
            if (WpfControl.Utils.MessageBoxEx.ShowQuestion(Common.Resource.Resource.makesureFinish, Common.Resource.Resource.ask, this) != MessageBoxResult.Yes)
            {
                return;
            }

            var key = string.Format("{0}_{1}", SelectedNode.SvrIP, SelectedNode.MacAddr);

            if (dicCom.ContainsKey(key))
            {
                var com = dicCom[key];
                string locatIP = Infos[1].Value;
                string serverIP = Infos[3].Value;
                string subNetMask = Infos[4].Value;
                string gateWay = Infos[5].Value;
                if (!Common.ValueValidate.IsIP(locatIP))
                {
                    WpfControl.Utils.MessageBoxEx.ShowError(Common.Resource.Resource.zwjIP + ":" + Common.Resource.Resource.ipFormatErr, Common.Resource.Resource.error);
                    return;
                }
                if (!Common.ValueValidate.IsIP(serverIP))
                {
                    WpfControl.Utils.MessageBoxEx.ShowError(Common.Resource.Resource.zwjServerIP + ":" + Common.Resource.Resource.ipFormatErr, Common.Resource.Resource.error);
                    return;
                }
                // The mask must pass both the IP format check and the subnet-mask check.
                if (!Common.ValueValidate.IsIP(subNetMask) || !Common.ValueValidate.IsSubNetMask(subNetMask))
                {
                    WpfControl.Utils.MessageBoxEx.ShowError(Common.Resource.Resource.subnetmask + ":" + Common.Resource.Resource.ipFormatErr, Common.Resource.Resource.error);
                    return;
                }
                if (!Common.ValueValidate.IsIP(gateWay))
                {
                    WpfControl.Utils.MessageBoxEx.ShowError(Common.Resource.Resource.defaultGateWay + ":" + Common.Resource.Resource.ipFormatErr, Common.Resource.Resource.error);
                    return;
                }
                // When nothing differs from the decoded values, no message is sent.
                if (locatIP == com.GetMidIP() && serverIP == com.GetServerIP() && subNetMask == com.GetSubnetmask() && gateWay == com.GetGateway())
                {
                    WpfControl.Utils.MessageBoxEx.ShowError(Common.Resource.Resource.zwjIPAndServerIPAndGatewayAndSubnetmaskNoModif, Common.Resource.Resource.error);
                    return;
                }
                Set(com, locatIP, serverIP , subNetMask , gateWay);
            }
        }
        private void Set(com2net com,string locatIP, string serverIP , string subNetMask , string gateWay)
        {
            List<byte> buff = new List<byte>();
            // Built from the cached decoded entry plus the four edited strings.
            com.EncodeModify(buff, locatIP , serverIP , subNetMask , gateWay);
            // Sent to the IP the unit currently reports. The message
            // then asks the user to restart the unit.
            udp.Send(buff.ToArray(), com.GetMidIP());
            WpfControl.Utils.MessageBoxEx.Show(Common.Resource.Resource.ModifSentRestartZwj, Common.Resource.Resource.tip);
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // The socket is released once the window has closed, so no replies arrive afterwards.
            udp.Dispose();
        }

        /// <summary>
        /// Used by the TreeNodes, SelectedNode and Infos setters; it is raised only when a
        /// different value is assigned.
        /// </summary>
        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
