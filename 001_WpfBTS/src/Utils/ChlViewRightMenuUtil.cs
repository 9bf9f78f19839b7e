/*
 * Static handlers behind the channel and history menus. Data view, curve compare, save-as, report
 * and GF all go to DownloadUtil.OpenInBtsda. Start, stop and reserve pause cast the IClient to
 * Client, use the Client9 calls when the client is a Client9, and then write an operation log
 * entry. Channel info, communication parameters, bus data history and history continue open their
 * own windows. Most handlers return quietly when the client is not a Client or no channel is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Common;
using Common.Resource;
using Network;
using WpfBTS.View;
using WpfBTS.View.ChlMenu;
using WpfBTSDALib.View;
using WpfBTSDALib.ViewModel;
using WpfCommon;
using WpfControl.Utils;
using WpfStep.View;
using WpfStep.View.NetComm;
using WpfStep.ViewModel;
using WpfStep.ViewModel.NetComm;

namespace WpfBTS.Utils
{
    /// <summary>
    /// 通道和历史记录的菜单: 查看数据、曲线对比、另存、报表在数据分析程序 BTSDA 里做,
    /// 这里把所选测试的数据文件交给它; 通道信息在 WinChannelInfo 里看
    /// </summary>
    public class ChlViewRightMenuUtil
    {
        public static void OnMenuViewData(SysConfigParam sysConfig, IClient client, Channel chl, List<Channel> chls)
        {
            // Only chl is used; a null chl is dropped by the null filter in OpenInBtsda, so
            // nothing opens.
            DownloadUtil.Instance.OpenInBtsda(new List<Channel> { chl });
        }

        /// <summary>
        /// 预约暂停(或取消)所选通道, 并记入操作日志: 日志查询显示所记的设备栏, 没有备注时记操作名
        /// </summary>
        public static void SendReservePause(Client client, List<Channel> chls, ReservePause.ReservePauseStepOrCycle value, string strRemark, ReservePause.Action action)
        {
            // The command goes out before the log line, so nothing is logged if SendReservePause
            // throws.
            client.SendReservePause(chls, value, action);
            if (string.IsNullOrWhiteSpace(strRemark))
            {
                // A blank remark becomes the localized action name, cancel or set, so the log
                // never gets an empty remark.
                strRemark = action == ReservePause.Action.Cancel ? Resource.CancelReservePause : Resource.SetReservePause;
            }
            // Cycle and step are joined by a dash, e.g. CycleID 3 and StepID 5 are logged as
            // "3-5".
            LogAction.WriteLine(LogAction.LogType.RESERVE_PAUSE_LOG, client.UserInfo.UserStr, strRemark, chls, string.Format("{0}-{1}", value.CycleID, value.StepID), true);
        }

        /// <summary>
        /// 启动: 在工步编辑器里编辑或选好工步, 确定后(需要时先搜索BMS的ID)以该工步启动所选通道, 并记入操作日志;
        /// 9系列服务器(Client9)的通道在9系工步编辑器里选工步, 以 Step9 启动
        /// </summary>
        public static void OnMenuStart(IClient client, List<Channel> chls)
        {
            Client client8001 = client as Client;
            // This check comes before the null and 9S tests below, so a 9-series client never
            // reaches the Is9S test that drops 9S channels for other clients.
            if (client8001 is Client9 && chls.Count > 0)
            {
                OnMenuStart9((Client9)client8001, chls);
                return;
            }
            // A 9S channel on a client that is not a Client9 is not started; only the first
            // channel's DevType is checked.
            if (client8001 == null || chls.Count == 0 || DevType.Is9S(chls[0].DevType))
            {
                return;
            }
            // The editor is built from the first channel and its parallel range, but the step
            // chosen in it is sent to all selected channels.
            WinStepEditerViewModel viewModel = new WinStepEditerViewModel(null, chls[0].ListParalRange, chls[0])
            {
                ViewType = StepEditerViewType.Start,
            };
            WinStepEditer win = new WinStepEditer { DataContext = viewModel };
            win.InitWinConfig();
            win.Owner = Application.Current.MainWindow;
            if (win.ShowDialog() == true)
            {
                // Returns either the step itself or a copy matched to a BMS ID; null means the
                // user cancelled or no ID was found, and then nothing is sent or logged.
                Step step = SearchBmsID(client8001, chls, viewModel.StartStep);
                if (step == null)
                {
                    return;
                }
                client8001.SendStart(chls, step);
                LogAction.WriteLine(LogAction.LogType.START_SINGLE_CHL, client8001.UserInfo.UserStr, " ", chls, step.StepFileName, true);
            }
        }

        /// <summary>
        /// 9系列的启动: 在9系工步编辑器里编辑或选好工步, 确定后经 Client9 以该 Step9 启动所选通道
        /// </summary>
        private static void OnMenuStart9(Client9 client, List<Channel> chls)
        {
            // Unlike the 8-series path, no BMS ID search runs before SendStart9.
            WinStepEditer9sViewModel viewModel = new WinStepEditer9sViewModel(null, chls[0].ListParalRange, chls[0])
            {
                ViewType = StepEditerViewType.Start,
            };
            WinStepEditer9s win = new WinStepEditer9s { DataContext = viewModel };
            win.InitWinConfig();
            win.Owner = Application.Current.MainWindow;
            if (win.ShowDialog() == true)
            {
                client.SendStart9(chls, viewModel.StartStep);
                LogAction.WriteLine(LogAction.LogType.START_SINGLE_CHL, client.UserInfo.UserStr, " ", chls, viewModel.StartStep.TestName, true);
            }
        }

        /// <summary>
        /// 启动前搜索BMS的ID(系统设置勾选, 且有带信号的非辅助通道DBC用到的CAN总线): 取消或没搜到则不启动(返回null);
        /// 以找到的第一个ID匹配工步的DBC, 返回要启动的工步
        /// </summary>
        private static Step SearchBmsID(Client client, List<Channel> chls, Step step)
        {
            // Each entry is a bus byte and a flag; the search runs only if the setting is on and
            // at least one entry's flag is true.
            List<Tuple<byte, bool>> listBus = step.GetStartSearchBmsBus();
            if (!RuntimeData.SysConfig.sysSet.IsStartSearchBmsID || !listBus.Exists(p => p.Item2))
            {
                return step;
            }
            WinSearchBmsIDViewModel vm = new WinSearchBmsIDViewModel(client, chls, listBus);
            WinSearchBmsID win = new WinSearchBmsID { DataContext = vm, Owner = Application.Current.MainWindow };
            // Closing the search dialog without a true result stops the start.
            if (win.ShowDialog() != true)
            {
                return null;
            }
            //如果使用了启动前搜索ID,将会根据找到的ID重新调整工步文件
            if (vm.ListStartBmsID.Count <= 0)
            {
                // An accepted dialog that found no ID also stops the start: the fact is logged,
                // shown as an error, and null is returned.
                LogFile.LogHit(Resource.SearchIDEmpty);
                MessageBoxEx.ShowError(Resource.SearchIDEmpty, Resource.error);
                return null;
            }
            // The ID is set on the value that Clone returns, not on step, and only the first found
            // ID is used.
            Step sp = step.Clone();
            sp.SetStartBmsID(vm.ListStartBmsID[0]);
            // If no DBC signal is left after matching, the user decides; only Yes goes on, and a
            // log line is written.
            if (Grouping.GetAllDbcSignalCount(sp.ListDbc) <= 0)
            {
                if (MessageBoxEx.ShowQuestion(Resource.MatchBmsIdSignalEmpty, Resource.tip) != MessageBoxResult.Yes)
                {
                    return null;
                }
                LogFile.LogHit("将搜索结果与工步文件DBC匹配, 剔除搜索结果ID之外的信号后, 信号个数为0，继续启动测试。");
            }
            return sp;
        }

        /// <summary>
        /// 停止所选通道的测试, 并记入操作日志
        /// </summary>
        public static void OnMenuStop(IClient client, List<Channel> chls)
        {
            Client client8001 = client as Client;
            if (client8001 == null || chls.Count == 0)
            {
                return;
            }
            // Both branches write the same log entry afterwards.
            if (client8001 is Client9)
            {
                ((Client9)client8001).SendStop9(chls);
            }
            else
            {
                client8001.SendStop(chls);
            }
            LogAction.WriteLine(LogAction.LogType.STOP_SINGLE_CHL, client8001.UserInfo.UserStr, " ", chls, " ", true);
        }

        /// <summary>
        /// 预约暂停: 在 ReservePauseSpecity 里填循环号、工步号, 确定后发给这些通道
        /// </summary>
        public static void OnMenuReservePause(IClient client, List<Channel> chls)
        {
            Client client8001 = client as Client;
            if (client8001 == null || chls.Count == 0)
            {
                return;
            }
            ReservePauseSpecity reservePause = new ReservePauseSpecity();
            // The dialog is set up from the first channel's device type only.
            reservePause.DevTypee = chls[0].DevType;
            if (reservePause.ShowDialog() == true)
            {
                SendReservePause(client8001, chls, reservePause.ReserveValue, "", ReservePause.Action.ReserveStop);
            }
        }

        /// <summary>
        /// 取消预约暂停: 向服务器查询该通道的预约, 回应(DEV_QURE_RESERVE_STOP / DEV_QURE_RESERVE_STOP_PLUS)
        /// 由 MainViewModel 在 ReservePauseSpecity 里列出
        /// </summary>
        public static void OnMenuCancelReservePause(IClient client, Channel chl)
        {
            Client client8001 = client as Client;
            if (client8001 == null || chl == null)
            {
                return;
            }
            // Only a query is sent, for this one channel, and nothing is logged here.
            client8001.SendGetReservePause(chl);
        }

        public static void OnMenuCurveCompare(SysConfigParam sysConfig, IClient client, List<Channel> chls, bool bAll)
        {
            // bAll is not used; every channel that has a data file starts its own BTSDA process.
            DownloadUtil.Instance.OpenInBtsda(chls);
        }

        public static void OnMenuSaveAs(SysConfigParam sysConfig, IClient client, List<Channel> chls, bool isSaveWord)
        {
            DownloadUtil.Instance.OpenInBtsda(chls);
        }

        public static void OnMenuSaveAsReport(SysConfigParam sysConfig, IClient client, List<Channel> chls, SystemDA.ExportType exportType)
        {
            DownloadUtil.Instance.OpenInBtsda(chls);
        }

        public static void OnMenuGF(SysConfigParam sysConfig, IClient client, List<Channel> chls, bool bAll)
        {
            DownloadUtil.Instance.OpenInBtsda(chls);
        }

        /// <summary>
        /// 选择历史接续: 一个通道选 .ndax 文件接续, 多个通道各接续自己最近一次测试的数据文件
        /// </summary>
        public static void OnMenuHisContinue(SysConfigParam sysConfig, IClient client, List<Channel> chls)
        {
            // The multi-channel branch runs before the Client check, so WinHisContinueMult gets
            // the IClient as it is.
            if (chls.Count > 1)
            {
                new WinHisContinueMult(sysConfig, client, chls).ShowDialog();
                return;
            }
            Client client8001 = client as Client;
            if (client8001 == null || chls.Count == 0)
            {
                return;
            }
            WinHisContinue win = new WinHisContinue(chls[0]);
            if (win.ShowDialog() == true)
            {
                // The history channel, step, EsBuf and MaxSeqID picked in the dialog go straight
                // to SendHisContinue.
                client8001.SendHisContinue(chls[0], win.HisChl, win.Step, win.EsBuf, win.MaxSeqID);
            }
        }

        /// <summary>
        /// 通道信息(WinChannelInfo): 所选测试的启动信息与工步(数据库), 以及设备的版本和序列号;
        /// 窗口有自己的连接, 连上后由其视图模型询问设备, 关窗时断开
        /// </summary>
        public static void OnMenuChlInfo(SysConfigParam sysConfig, IClient client, Channel chl, List<Channel> chls)
        {
            if (chl == null)
            {
                return;
            }
            WinChannelInfoViewModel viewModel = new WinChannelInfoViewModel();
            viewModel.Channel = chl;
            viewModel._sysConfig = sysConfig;
            viewModel.TestID = chl.TestID;
            viewModel.FormTypee = WinChannelInfoViewModel.FormType.HisTest;
            // 9S channels load a Step9, or an empty Step9 when none comes back; other channels
            // load a Step, with HideCtrlStepID passed along.
            if (DevType.Is9S(chl.DevType))
            {
                viewModel.step9 = BTSDALib.StepHelper.GetStep9(chl, chl.SvrIP, chl.TestID, -1, 0) ?? new Step9();
            }
            else
            {
                viewModel.step = BTSDALib.StepHelper.GetStep(chl, chl.SvrIP, sysConfig.sysSet.HideCtrlStepID, null, chl.TestID, -1, 0);
            }
            // Init runs only after the channel, config, test ID and step are all set.
            viewModel.Init();
            WinChannelInfo win = new WinChannelInfo();
            win.DataContext = viewModel;
            win.InitWinConfig();
            win.Owner = Application.Current.MainWindow;
            // A second Client connects to the channel's server and reports to the view model;
            // OnLineMsg is hooked before the window is shown.
            Client chlClient = new Client(chl.SvrIP, viewModel, Common.Version.ClientVersion.BTS_8_1_0_0, true, sysConfig.Language);
            chlClient.OnLineMsg += viewModel.Client_OnLineMsg;
            // The window is modeless, so cleanup hangs on Closed: the extra Client and the view
            // model are both disposed when it closes.
            win.Closed += (sender, e) =>
            {
                chlClient.Dispose();
                viewModel.Dispose();
            };
            win.Show();
        }

        /// <summary>
        /// 网络参数设置(WinCommunicationParamSet): 所选通道的通讯盒与口到通道的映射
        /// </summary>
        public static void OnMenuCommunicationParam(IClient client, List<Channel> chls)
        {
            Client client8001 = client as Client;
            if (client8001 == null || chls.Count == 0)
            {
                return;
            }
            new WinCommunicationParamSet(client8001, chls) { Owner = Application.Current.MainWindow }.ShowDialog();
        }

        /// <summary>
        /// 总线数据历史(WinBinDataHistory): 查询条件为服务器和第一个所选通道
        /// </summary>
        public static void OnMenuBinDataHistory(IClient client, List<Channel> chls)
        {
            Client client8001 = client as Client;
            if (client8001 == null || chls.Count == 0)
            {
                return;
            }
            // Only the first channel's IDs are used, passed as strings; the server IP comes from
            // the client, not from the channel.
            WinBinDataHistory win = new WinBinDataHistory { Owner = Application.Current.MainWindow };
            win.ServerIP = client8001.SvrIP;
            win.DevType = chls[0].DevType;
            win.DevID = chls[0].DevID.ToString();
            win.UnitID = chls[0].UnitID.ToString();
            win.ChlID = chls[0].ChlID.ToString();
            win.ShowDialog();
        }
    }
}
