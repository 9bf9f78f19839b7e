/*
 * Runs history continuation for several channels at once through a HisContinueMultLoading built
 * from the configuration, client and channel list. When the window loads, one row is made per
 * loader task, then a background thread waits a second and runs InitAllTask; a second thread
 * started by OK runs RunAllTask. The loader's OnRefreshStatus event renumbers and refreshes the
 * rows while tasks progress. After the run the window closes by itself only if every task reports
 * OK; otherwise it stays open with its cancel button relabelled to close.
 */
using BTSDALib;
using Common;
using Common.Resource;
using PropertyChanged;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using WpfBTS.Models;
using WpfControl.Utils;

namespace WpfBTS.View.ChlMenu
{
    /// <summary>
    /// WinHisContinueMult.xaml 的交互逻辑
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public partial class WinHisContinueMult : WpfControl.Controls.WindowPopup
    {
        #region 字段

        /// <summary>
        /// Holds the task list that both the rows and the OK check read from.
        /// </summary>
        private HisContinueMultLoading _loading;
        private SysConfigParam _sysConfig;
        #endregion

        #region 属性

        public ObservableCollection<HisContinueMultItem> ListItem { get; set; } = new ObservableCollection<HisContinueMultItem>();
        public bool IsLoading { get; set; } = false;
        #endregion

        #region 构造

        public WinHisContinueMult(SysConfigParam sysConfig, Network.IClient iclient, System.Collections.Generic.List<Channel> listChl)
        {
            InitializeComponent();
            _sysConfig = sysConfig;
            _loading = new HisContinueMultLoading(sysConfig, iclient, listChl);
            // Subscribed before either thread starts, so status changes from InitAllTask or
            // RunAllTask reach the rows.
            _loading.OnRefreshStatus += _loading_OnRefreshStatus;


            this.Loaded += WinHisContinueMult_Loaded;
            this.Closing += WinHisContinueMult_Closing;

            this.DataContext = this;
        }
        #endregion

        #region 事件

        private void WinHisContinueMult_Loaded(object sender, RoutedEventArgs e)
        {
           // Rows are built from the task list before the init thread starts, so the list is
           // already shown while tasks initialise.
           this. InitItems();
            _threadLoad = new Thread(new ThreadStart(RunThreadInitTasks));
            _threadLoad.IsBackground = true;
            _threadLoad.Start();
        }

        /// <summary>
        /// 初始化选台项列表
        /// </summary>
        private void InitItems()
        {
            // Clearing first keeps exactly one row per task, in ListTask order.
            ListItem.Clear();
            foreach (var table in _loading.ListTask)
            {
                ListItem.Add(new HisContinueMultItem(table));
            }
        }

        private void WinHisContinueMult_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Asks for confirmation only while the run thread is alive and the loader reports
                // it is running; any answer but Yes cancels the close and leaves the run going.
                if (_threadRun != null && _threadRun.IsAlive && _loading.IsRunning)
                {
                    if (MessageBoxEx.ShowQuestion(Common.Resource.Resource.existWhenContine,
                    Common.Resource.Resource.ask, this, System.Windows.MessageBoxButton.YesNo) != System.Windows.MessageBoxResult.Yes)
                    {
                        e.Cancel = true;
                        return;
                    }
                    _threadRun.Abort();
                }
                // The init thread is aborted without confirmation whenever it is still alive.
                if (_threadLoad != null && _threadLoad.IsAlive)
                    _threadLoad.Abort();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        Thread _threadLoad = null;
        private void RunThreadInitTasks()
        {
            IsLoading = true;
            var errCode = string.Empty;
            try
            {
                Common.BTS.RefreshLanguage(_sysConfig.Language);
                // Waits 1000 ms before initialising the tasks.
                Thread.Sleep(0x3e8);
                _loading.InitAllTask();
            }
            catch (System.Threading.ThreadAbortException)
            {
                return;
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                errCode = ex.Message;
            }
            finally
            {
                // Runs on every path, including abort and failure, so IsLoading is cleared and any
                // error is shown.
                OnOpenFinish(errCode);
            }
        }

        private void OnOpenFinish(string errCode)
        {
            try
            {
                // Cleared before the error check so the loading state ends even when the message
                // box is shown.
                IsLoading = false;
                if (!string.IsNullOrWhiteSpace(errCode))
                {
                    MessageBoxEx.ShowError(string.Format(Common.Resource.Resource.OpenFileFailed + ":" + errCode), owner: null);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        private void _loading_OnRefreshStatus(object sender, EventArgs e)
        {
            // Renumbers from 1 in list order on each event, e.g. three rows get Index 1, 2 and 3,
            // then each row refreshes its display.
            for (int i = 0; i < ListItem.Count; i++)
            {
                ListItem[i].Index = i + 1;
                ListItem[i].Resfresh();
            }

        }




        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Counts tasks with a blank LoadErrCode; if none, e.g. all three tasks failed to load
            // or the list is empty, there is nothing to continue and no run starts.
            if(_loading.ListTask.Where((i) => string.IsNullOrWhiteSpace(i.LoadErrCode)).Count()==0)
            {
                MessageBoxEx.ShowError(Common.Resource.Resource.noContinueChl,Common.Resource.Resource.error, owner: null);
                return;
            }
            // Set on the UI thread before the run thread starts, and cleared again in
            // OnContinueFinish.
            this.IsLoading = true;
            _threadRun = new Thread(new ThreadStart(RunHisContinueThread)) { IsBackground = true };
            _threadRun.Start();
        }
        private Thread _threadRun = null;
        private void RunHisContinueThread()
        {
            try
            {
                Common.BTS.RefreshLanguage(_sysConfig.Language);
                // Both catch blocks return, but the finally block still calls OnContinueFinish, so
                // the window is updated after an abort or failure too.
                _loading.RunAllTask();
            }
            catch (System.Threading.ThreadAbortException)
            {
                LogFile.LogHit("中断接续流程");
                return;
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return;
            }
            finally
            {
                OnContinueFinish();
            }

        }

        private void OnContinueFinish()
        {
            try
            {
                IsLoading = false;
                // Counts tasks whose ContinueStatus is not OK; zero means every task finished OK.
                if (_loading.ListTask.Where((i) => i.ContinueStatus != BTSDALib.HisContinueMultLoading.TaskItem.Status.OK).Count() == 0)
                {
                    // This code runs on the worker thread, so closing and the UI changes below go
                    // through the Dispatcher.
                    this.Dispatcher.Invoke(() => this.Close());
                    return;
                }
                this.Dispatcher.Invoke(() =>
                {
                    // The cancel button now reads as close, which matches its handler, since that
                    // handler only closes the window.
                    this.btnCancel.Content = Common.Resource.Resource.close;
                    MessageBoxEx.ShowTip(Common.Resource.Resource.continueFinish,Common.Resource.Resource.tip, this,
                       WpfControl.Global.MessageBoxType.Correct, 3000);
                });
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closing goes through the Closing handler, which asks before stopping a running
            // continuation.
            this.Close();
        }
        #endregion




    }

}
