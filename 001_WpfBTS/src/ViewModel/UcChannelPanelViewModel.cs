/*
 * Feeds the channel panel. InitListDisplayView fills Channels from the current tree node and
 * client in RuntimeData, and the start and test-ID callbacks update Channel objects in place. A
 * callback that needs a rebuild only records a ChlViewPanelEvent; the once-a-second TimerRefresh
 * sees it and rebuilds on the UI thread, and the rebuild clears the event. Right-click commands
 * copy the selection, run the matching ChlViewRightMenuUtil action against RuntimeData.CurrClient
 * and then raise RightMenuAction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Common;
using Infrastructure.Core;
using Infrastructure.Utils;
using Network;
using WpfBTS.Utils;
using WpfCommon;
using WpfCommon.Models;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// 通道面板: 当前树节点(服务器或设备)的通道, 按视图类型显示; 右键菜单的启动、停止、预约暂停、历史接续、网络参数、总线数据历史、
    /// 通道信息交给 ChlViewRightMenuUtil, 每项再交给 RightMenuAction
    /// </summary>
    public class UcChannelPanelViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Pending rebuild request. Non-null means the next TimerRefresh rebuilds the list, and
        /// InitListDisplayView resets it to null, so each request causes one rebuild.
        /// </summary>
        private ChlViewPanelEvent _panelEvent;
        /// <summary>
        /// Gate for timer rebuilds. InitListDisplayView sets it false for the detail view and
        /// AbortThreadListViewData clears it; only a later direct InitListDisplayView call can set
        /// it again.
        /// </summary>
        private bool _refreshListView = true;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 右键菜单项被点击: 菜单项和选中的通道
        /// </summary>
        public event Action<ChlRightMenuItem, List<Channel>> RightMenuAction;

        public UcChannelPanelViewModel(DisplayItemType displayType)
        {
            ChlDisplayType = displayType;
            // Builds one item per configured type, in the configured order. A type found in
            // CollegeSubRightMenuType gets SubItems, so two sub types give three sub-items; every
            // other type keeps SubItems null.
            RightMenuItems = RuntimeData.SysConfig.sysSet.ListDisplayRightMenu
                .Select(t => new ChlRightMenuItem
                {
                    Type = t,
                    IsSeparator = t == SysConfigParam.RightMenuType.Separator,
                    // 组头只作子菜单的标题, 它本身是子菜单的第一项
                    SubItems = SysConfigParam.CollegeSubRightMenuType.TryGetValue(t, out var subs)
                        ? new[] { t }.Concat(subs).Select(s => new ChlRightMenuItem { Type = s }).ToList() : null
                }).ToList();
        }

        public DisplayItemType ChlDisplayType { get; set; }

        public bool IsLoading { get; set; }

        public ThreadSafeObservableCollection<Channel> Channels { get; set; } = new ThreadSafeObservableCollection<Channel>();

        public List<Channel> SelectedChls { get; set; } = new List<Channel>();

        /// <summary>
        /// 鼠标所在的通道
        /// </summary>
        public Channel MouseInChl { get; set; }

        public List<ChlRightMenuItem> RightMenuItems { get; set; }

        /// <summary>
        /// Each read builds a new command. A null item or a separator does nothing, and
        /// RightMenuAction is not raised for it either.
        /// </summary>
        public ICommand RightMenuCmd => new RelayCommand<ChlRightMenuItem>(item =>
        {
            if (item == null || item.IsSeparator)
            {
                return;
            }
            // A copy of the selection, so the handlers and RightMenuAction get a list that a later
            // selection change cannot alter.
            List<Channel> chls = SelectedChls.ToList();
            switch (item.Type)
            {
                case SysConfigParam.RightMenuType.TestChannelCmd:
                    ChlViewRightMenuUtil.OnMenuStart(RuntimeData.CurrClient, chls);
                    break;
                case SysConfigParam.RightMenuType.StopChannelCmd:
                    ChlViewRightMenuUtil.OnMenuStop(RuntimeData.CurrClient, chls);
                    break;
                case SysConfigParam.RightMenuType.PauseSelectedChl:
                    ChlViewRightMenuUtil.OnMenuReservePause(RuntimeData.CurrClient, chls);
                    break;
                case SysConfigParam.RightMenuType.PauseNotSelectedChl:
                    // Every channel on the panel except the selected ones; Except also drops
                    // duplicate entries.
                    ChlViewRightMenuUtil.OnMenuReservePause(RuntimeData.CurrClient, LookForCurrNodeAllChl().Except(chls).ToList());
                    break;
                case SysConfigParam.RightMenuType.PauseAllChl:
                    ChlViewRightMenuUtil.OnMenuReservePause(RuntimeData.CurrClient, LookForCurrNodeAllChl());
                    break;
                case SysConfigParam.RightMenuType.CancelReservePause:
                    // Only the first selected channel is passed; with no selection it is null.
                    ChlViewRightMenuUtil.OnMenuCancelReservePause(RuntimeData.CurrClient, chls.FirstOrDefault());
                    break;
                case SysConfigParam.RightMenuType.HisContinue:
                    ChlViewRightMenuUtil.OnMenuHisContinue(RuntimeData.SysConfig, RuntimeData.CurrClient, chls);
                    break;
                case SysConfigParam.RightMenuType.ChlInfo:
                    // The channel under the mouse comes first; without one, the first selected
                    // channel is used, or null when none is selected.
                    ChlViewRightMenuUtil.OnMenuChlInfo(RuntimeData.SysConfig, RuntimeData.CurrClient, LookForCurrNodeMouseInChl() ?? chls.FirstOrDefault(), chls);
                    break;
                case SysConfigParam.RightMenuType.CommunicationParam:
                    ChlViewRightMenuUtil.OnMenuCommunicationParam(RuntimeData.CurrClient, chls);
                    break;
                case SysConfigParam.RightMenuType.BinDataHistory:
                    ChlViewRightMenuUtil.OnMenuBinDataHistory(RuntimeData.CurrClient, chls);
                    break;
            }
            // 日志查询等由主窗口处理
            RightMenuAction?.Invoke(item, chls);
        });

        /// <summary>
        /// 记下面板要处理的事件, 下次刷新时按它重建
        /// </summary>
        public void SetChlViewPanelEvent(ChlViewPanelEvent.type type, object obj = null)
        {
            // Overwrites any pending event, so only the latest one is kept; obj carries extra data
            // such as the started Step.
            _panelEvent = new ChlViewPanelEvent(type, obj);
        }

        /// <summary>
        /// 按当前节点重建通道列表: 服务器节点为该服务器的全部通道, 设备节点为该设备的通道
        /// </summary>
        public void InitListDisplayView()
        {
            // Turns timer rebuilds off for the detail view and back on for every other view type.
            _refreshListView = ChlDisplayType != DisplayItemType.DisplayItemType_Detail;
            DeviceTreeNode node = RuntimeData.CurrNode;
            Client client = RuntimeData.CurrClient as Client;
            List<Channel> chls = new List<Channel>();
            if (node != null && client != null)
            {
                // Without a current node, or when CurrClient is not a Client, the panel ends up
                // empty.
                chls = node.NodeType == DeviceTreeNodeType.Server ? client.LookForAllChls() : client.LookForChls(node.DevType, node.DevID);
            }
            // A new collection replaces the old one instead of being edited, and the selection and
            // the pending event are reset along with it.
            Channels = new ThreadSafeObservableCollection<Channel>(chls);
            SelectedChls = new List<Channel>();
            _panelEvent = null;
            IsLoading = false;
        }

        /// <summary>
        /// 启动成功: 所启动的通道在运行, 面板下次刷新时重建
        /// </summary>
        public void OnStartTask(IClient client, List<Channel> chls, Step step)
        {
            foreach (Channel chl in chls)
            {
                // Marks the channels running at once; the list itself is rebuilt later by
                // TimerRefresh, through the InitView event that keeps the Step.
                chl.IsRunning = true;
            }
            SetChlViewPanelEvent(ChlViewPanelEvent.type.InitView, step);
        }

        /// <summary>
        /// 主副通道续流: 该单元的通道从工步 stepID 起继续运行
        /// </summary>
        public void OnSpecialContinue(Client client, DevType.type devType, ushort devID, byte unitID, ulong stepID)
        {
            // Every channel of the given device whose UnitID matches; the panel is not queued for
            // a rebuild here.
            foreach (Channel chl in client.LookForChls(devType, devID).Where(c => c.UnitID == unitID))
            {
                chl.IsRunning = true;
            }
        }

        /// <summary>
        /// 启动后服务器发回的测试号: 83系列为各通道(带单元号)的列表, 其他为同一单元的通道、测试号列表
        /// </summary>
        public void OnStartTestID(string svrIP, byte devType, ushort devID, byte unitID, object msg)
        {
            // The server is matched by IP alone, taking the first Client with that SvrIP; a reply
            // from an unknown server is dropped.
            Client client = RuntimeData.Clients.OfType<Client>().FirstOrDefault(c => c.SvrIP == svrIP);
            if (client == null)
            {
                return;
            }
            if (msg is BTSCS.ProtocStart83Resp)
            {
                foreach (var item in (msg as BTSCS.ProtocStart83Resp).StartChlInfoList)
                {
                    Channel chl = client.LookForChl((DevType.type)devType, devID, item.UnitID, item.ChlID);
                    if (chl != null)
                    {
                        chl.TestID = item.TestID;
                    }
                }
            }
            else if (msg is List<PacketSendTestIDResp.ChlTestID>)
            {
                // On this path every channel belongs to the unitID argument. Channels not found on
                // the client are skipped, and any other msg type is ignored.
                foreach (var item in (List<PacketSendTestIDResp.ChlTestID>)msg)
                {
                    Channel chl = client.LookForChl((DevType.type)devType, devID, unitID, item.ChlID);
                    if (chl != null)
                    {
                        chl.TestID = item.TestID;
                    }
                }
            }
        }

        /// <summary>
        /// 停止列表视图的刷新 (详细视图不用它)
        /// </summary>
        public void AbortThreadListViewData()
        {
            _refreshListView = false;
        }

        /// <summary>
        /// 每秒一次: 有待处理的面板事件时重建通道列表
        /// </summary>
        public void TimerRefresh()
        {
            // Rebuilds only when an event is pending and timer rebuilds are on. Dispatcher.Invoke
            // runs the rebuild on the UI thread and waits for it, and nothing runs once
            // Application.Current is null.
            if (_panelEvent != null && _refreshListView)
            {
                System.Windows.Application.Current?.Dispatcher.Invoke(InitListDisplayView);
            }
        }

        /// <summary>
        /// 当前节点下鼠标所在的通道; 不在通道上时为 null
        /// </summary>
        public Channel LookForCurrNodeMouseInChl()
        {
            return MouseInChl;
        }

        /// <summary>
        /// 当前节点的全部(主)通道
        /// </summary>
        public List<Channel> LookForCurrNodeAllChl()
        {
            // A snapshot of the list from the last rebuild, so it matches what the panel shows.
            return Channels.ToList();
        }
    }
}
