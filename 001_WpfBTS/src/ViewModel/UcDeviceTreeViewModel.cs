/*
 * Holds the server and device tree and acts on its selection. SelectedNode raises PropertyChanged
 * and then SelectedNodeChanged, which hands the node to listeners. TimerRefresh sets each server
 * node's state from the matching connection in RuntimeData.Clients or Clients9. The context-menu
 * commands find the selected node's Client and open the update or channel-map windows. AddSvrCmd
 * saves the new server to the config and passes the address to AddSvrAction.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Infrastructure.Core;
using Infrastructure.Utils;
using Network;
using WpfBTS.View;
using WpfCommon;
using WpfCommon.Models;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// 服务器/设备树: 服务器节点由 MainViewModel 加入, 设备节点随服务器的设备列表更新;
    /// 右键菜单增加服务器、升级中位机和下位机、重设通道映射
    /// </summary>
    public class UcDeviceTreeViewModel : INotifyPropertyChanged
    {
        private DeviceTreeNode _selectedNode;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 选中的节点改变
        /// </summary>
        public event Action<DeviceTreeNode> SelectedNodeChanged;

        /// <summary>
        /// 增加服务器, 参数为 "ip:port"
        /// </summary>
        public event Action<string> AddSvrAction;

        public ThreadSafeObservableCollection<DeviceTreeNode> TreeNodes { get; set; } = new ThreadSafeObservableCollection<DeviceTreeNode>();

        public DeviceTreeNode SelectedNode
        {
            get { return _selectedNode; }
            set
            {
                // Assigning the same node again raises nothing, so listeners see only real
                // changes.
                if (_selectedNode == value)
                {
                    return;
                }
                _selectedNode = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedNode)));
                SelectedNodeChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// 每秒一次: 服务器节点的在线状态跟随其连接, 刷新各节点的提示
        /// </summary>
        public void TimerRefresh()
        {
            // Loops over copies of the node lists, so nodes added or removed during the loop
            // cannot break it.
            foreach (DeviceTreeNode svrNode in TreeNodes.ToList())
            {
                IClient client = FindClient(svrNode);
                // A node in the UnLicense state keeps it whatever the connection state is; nodes
                // with no matching client keep their state too.
                if (client != null && svrNode.StatusType != DeviceTreeNodeStatusType.UnLicense)
                {
                    svrNode.StatusType = client.Connected ? DeviceTreeNodeStatusType.SvrOnline : DeviceTreeNodeStatusType.SvrOffline;
                }
                svrNode.RefreshTip();
                // Only server nodes and their direct children get their tips refreshed.
                foreach (DeviceTreeNode child in svrNode.Children.ToList())
                {
                    child.RefreshTip();
                }
            }
        }

        private static IClient FindClient(DeviceTreeNode node)
        {
            IClient client = RuntimeData.Clients.FirstOrDefault(c => c.SvrIP == node.SvrIP && c.Port == node.Port);
            // Clients is searched first, then Clients9. Both IP and port must match, so two
            // servers on one IP stay apart.
            return client ?? RuntimeData.Clients9.FirstOrDefault(c => c.SvrIP == node.SvrIP && c.Port == node.Port);
        }

        /// <summary>
        /// 增加服务器: 备注记入配置, 服务器加入服务器列表并保存, 再由 MainViewModel 建立节点和连接
        /// </summary>
        public ICommand AddSvrCmd => new RelayCommand(() =>
        {
            WinAddServer dlg = new WinAddServer();
            // Gives the dialog the SvrIPPort values of the existing nodes.
            dlg.ListSvr = TreeNodes.Select(n => n.SvrIPPort).ToList();
            if (dlg.ShowDialog() != true)
            {
                return;
            }
            // Cancelling saves nothing. The address enters AllSvrList only if it is absent, while
            // its remark is always overwritten.
            if (!RuntimeData.SysConfig.AllSvrList.Contains(dlg.SvrIP))
            {
                RuntimeData.SysConfig.AllSvrList.Add(dlg.SvrIP);
            }
            RuntimeData.SysConfig.DicSvrRemark[dlg.SvrIP] = dlg.Remarks;
            // The config is saved before AddSvrAction runs, so the server is on disk before its
            // node and connection exist.
            SysconfigInit.SaveConfig();
            AddSvrAction?.Invoke(dlg.SvrIP);
        });

        /// <summary>
        /// 升级选中服务器下选中类型的中位机
        /// </summary>
        public ICommand ZwjUpdateCmd => new RelayCommand(() =>
        {
            // Null when nothing is selected or a server node is selected, so the command does
            // nothing there.
            Client client = SelectedClient();
            if (client == null)
            {
                return;
            }
            WinZwjUpdate dlg = new WinZwjUpdate();
            dlg.DataContext = new WinZwjUpdateViewModel(client, SelectedNode.DevType, SelectedDevIDs());
            dlg.ShowDialog();
        });

        /// <summary>
        /// 升级选中设备的下位机
        /// </summary>
        public ICommand XwjUpdateCmd => new RelayCommand(() =>
        {
            Client client = SelectedClient();
            if (client == null)
            {
                return;
            }
            WinXwjUpdate dlg = new WinXwjUpdate();
            dlg.DataContext = new WinXwjUpdateViewModel(client, SelectedNode.DevType, SelectedDevIDs());
            dlg.ShowDialog();
        });

        /// <summary>
        /// 重设选中设备的通道映射: 窗口交给通道视图请求, 回应(GetChlView)到达后填好并打开
        /// </summary>
        public ICommand ChlMapCmd => new RelayCommand(() =>
        {
            Client client = SelectedClient();
            // Limited to device nodes, unlike the update commands, which also accept nodes that
            // hold devices.
            if (client == null || SelectedNode.NodeType != DeviceTreeNodeType.Device)
            {
                return;
            }
            WinResetChlMap wnd = new WinResetChlMap();
            wnd.DataContext = new WinResetChlMapViewModel();
            // The window is wired up and told the device type before the request is sent, so it is
            // ready when the reply fills it.
            wnd.BingEvent();
            wnd.SetDevType(SelectedNode.DevType);
            client.SendGetChlView(SelectedNode.DevType, SelectedNode.DevID, wnd);
        });

        private Client SelectedClient()
        {
            if (SelectedNode == null || SelectedNode.NodeType == DeviceTreeNodeType.Server)
            {
                return null;
            }
            // Only RuntimeData.Clients is searched, so nodes of servers held in Clients9 give
            // null.
            return RuntimeData.Clients.FirstOrDefault(c => c.SvrIP == SelectedNode.SvrIP && c.Port == SelectedNode.Port);
        }

        /// <summary>
        /// 设备节点: 该设备; 设备类型节点: 其下的全部设备
        /// </summary>
        private System.Collections.Generic.List<ushort> SelectedDevIDs()
        {
            // A device node with DevID 5 gives [5]. Any other node gives the DevIDs of its direct
            // Device children, which may be an empty list.
            if (SelectedNode.NodeType == DeviceTreeNodeType.Device)
            {
                return new System.Collections.Generic.List<ushort> { SelectedNode.DevID };
            }
            return SelectedNode.Children.Where(n => n.NodeType == DeviceTreeNodeType.Device).Select(n => n.DevID).ToList();
        }
    }
}
