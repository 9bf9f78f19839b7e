/*
 * Continues historical tests on several channels in two passes. InitAllTask loads, for each
 * channel, the data file whose path the database holds for its test, and stores any failure reason
 * in LoadErrCode. RunAllTask then works through the tasks that have no reason, one at a time. It
 * marks the task as current, sends the request, and blocks until the network handler matches a
 * reply to that task and signals the shared event, or until the timeout passes. OnRefreshStatus
 * fires after every load and every status change so that a view can redraw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Common;
using Network;

namespace BTSDALib
{
    /// <summary>
    /// 多通道历史接续: 每个通道接续它最近一次测试的数据文件(数据库中的 ndc_path), 逐个发送并等服务器回应
    /// </summary>
    public class HisContinueMultLoading
    {
        /// <summary>
        /// 等一个通道接续回应的毫秒数
        /// </summary>
        public const int CONTINUE_TIMEOUT = 10000;

        /// <summary>
        /// 一个通道的接续任务
        /// </summary>
        public class TaskItem
        {
            /// <summary>
            /// A task stays Waiting until it is sent and is Running while it awaits a reply; the
            /// other three are final outcomes, set by the reply or by the timeout.
            /// </summary>
            public enum Status
            {
                Waiting,
                Running,
                OK,
                Failed,
                TimeOut,
            }

            public Channel Chl { get; private set; }
            public string FilePath { get; set; } = string.Empty;
            public HisContinueLoading Loading { get; private set; }
            /// <summary>
            /// 读文件或检查的错误, 空为可接续
            /// </summary>
            public string LoadErrCode { get; set; } = string.Empty;
            public Status ContinueStatus { get; set; } = Status.Waiting;

            public TaskItem(Channel chl)
            {
                Chl = chl;
                Loading = new HisContinueLoading(chl);
            }
        }

        private readonly IClient _client;
        /// <summary>
        /// Signalled by Client_OnLineMsg once a reply for the current task has set its status;
        /// RunAllTask waits on it.
        /// </summary>
        private readonly AutoResetEvent _respEvent = new AutoResetEvent(false);
        /// <summary>
        /// The task awaiting a reply, read by the network handler. It is null between tasks, so
        /// late replies are dropped.
        /// </summary>
        private TaskItem _current;

        public List<TaskItem> ListTask { get; private set; }
        public bool IsRunning { get; private set; }

        /// <summary>
        /// 任务的读入或接续状态改变
        /// </summary>
        public event EventHandler OnRefreshStatus;

        /// <summary>
        /// One task per channel, in the given order, which is also the order in which requests are
        /// sent.
        /// </summary>
        public HisContinueMultLoading(SysConfigParam sysConfig, IClient iclient, List<Channel> listChl)
        {
            _client = iclient;
            ListTask = listChl.Select(c => new TaskItem(c)).ToList();
        }

        /// <summary>
        /// 读入每个通道最近一次测试的数据文件并检查能否接续
        /// </summary>
        public void InitAllTask()
        {
            foreach (var task in ListTask)
            {
                Channel chl = task.Chl;
                string errCode = string.Empty;
                try
                {
                    task.FilePath = MySql.GetNdcPath(chl.SvrIP, (byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, chl.TestID);
                    if (string.IsNullOrWhiteSpace(task.FilePath) || !File.Exists(task.FilePath))
                    {
                        errCode = string.Format(Common.Resource.Resource1.empty, Common.Resource.Resource.dataFile);
                    }
                    else
                    {
                        task.Loading.LoadFile(task.FilePath, ref errCode);
                        // The checks short-circuit: a load error skips OnApply, and a busy channel
                        // stops before IsCurrSvrTest, which needs the loaded HisChl. Example: an
                        // idle channel whose test is not on its server gets noTestInfo.
                        if (string.IsNullOrWhiteSpace(errCode) && task.Loading.OnApply(ref errCode) && !task.Loading.IsCurrSvrTest())
                        {
                            errCode = Common.Resource.Resource.noTestInfo;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception fails only this task; the loop goes on with the next channel.
                    LogFile.LogErr(ex.ToString());
                    errCode = ex.Message;
                }
                task.LoadErrCode = errCode;
                OnRefreshStatus?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 逐个发送可接续通道的接续请求, 每个等到回应或超时
        /// </summary>
        public void RunAllTask()
        {
            // Only the concrete Client raises OnLineMsg; any other IClient leaves every task
            // unchanged and IsRunning false.
            Client client = _client as Client;
            if (client == null)
            {
                return;
            }
            IsRunning = true;
            // Subscribed only for the length of the run and removed in finally, so replies are not
            // handled between runs.
            client.OnLineMsg += Client_OnLineMsg;
            try
            {
                // Selects tasks that loaded cleanly and have not yet succeeded. A second run
                // therefore retries Failed, TimeOut and Running tasks but never resends one that
                // is OK.
                foreach (var task in ListTask.Where(t => string.IsNullOrWhiteSpace(t.LoadErrCode) && t.ContinueStatus != TaskItem.Status.OK))
                {
                    _current = task;
                    task.ContinueStatus = TaskItem.Status.Running;
                    OnRefreshStatus?.Invoke(this, EventArgs.Empty);
                    // Clears a signal left by a reply that arrived after the previous task's
                    // timeout; otherwise that signal would end this wait at once.
                    _respEvent.Reset();
                    HisContinueLoading loading = task.Loading;
                    client.SendHisContinue(task.Chl, loading.HisChl, loading.Step, loading.EsBuf, loading.MaxSeqID);
                    // Blocks the calling thread for up to CONTINUE_TIMEOUT per task, so three
                    // silent channels take about 30 seconds. When a reply arrives, the handler has
                    // already set the status.
                    if (!_respEvent.WaitOne(CONTINUE_TIMEOUT))
                    {
                        task.ContinueStatus = TaskItem.Status.TimeOut;
                    }
                    _current = null;
                    OnRefreshStatus?.Invoke(this, EventArgs.Empty);
                }
            }
            finally
            {
                client.OnLineMsg -= Client_OnLineMsg;
                IsRunning = false;
            }
        }

        private void Client_OnLineMsg(NetEvent e)
        {
            // Read once into a local so that the checks and the status write all refer to the same
            // task, even if RunAllTask moves on.
            TaskItem task = _current;
            if (task == null || e.DevTypee != task.Chl.DevType || e.DevID != task.Chl.DevID || e.UnitID != task.Chl.UnitID)
            {
                return;
            }
            switch (e.MsgType)
            {
                case NetEvent.type.HIS_CONTINUE:
                    // A success reply must also match the channel number; failure and timeout
                    // replies are matched on device type, device and unit only.
                    if ((e as NetEventHisContinue)?.ChlID != task.Chl.ChlID)
                    {
                        return;
                    }
                    task.ContinueStatus = TaskItem.Status.OK;
                    break;
                case NetEvent.type.HIS_CONTINUE_FAILED:
                    task.ContinueStatus = TaskItem.Status.Failed;
                    break;
                case NetEvent.type.HIS_CONTINUE_TIMEOUT:
                    task.ContinueStatus = TaskItem.Status.TimeOut;
                    break;
                // Other messages for the same unit neither change the status nor wake the waiting
                // loop.
                default:
                    return;
            }
            _respEvent.Set();
        }
    }
}
