/*
 * Wraps one download task as a row in a task list and mirrors the task's path, status, progress
 * and size into bindable properties. The constructor copies the task's path and initial waiting
 * state, then subscribes to three of the task's events. A status reset maps the save status to a
 * DownloadStatusType, a progress reset updates Progress and DownloadInfo, and the success event
 * may launch an external program. When the status becomes Completed, a background thread copies
 * the finished file to the automatic backup location configured for its channel.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Media;

namespace WpfCommon.Models
{
    /// <summary>
    /// 用于显示在 下载任务列表
    /// </summary>
    public class DownloadRecord : INotifyPropertyChanged
    {
        /// <summary>
        /// Set once in the constructor, this flag decides whether TaskBtsdaEx_DownloadNdcSuccess
        /// opens the finished file.
        /// </summary>
        private bool _openWhenFinish;

        private BTSDALib.BTSData TaskBtsda;

        /// <summary>
        /// 用于显示的BTSData
        /// </summary>
        public BTSDALib.BTSData TaskBtsdaEx
        {
            get { return TaskBtsda; }
            // The setter is private, so the task and the event subscriptions on it can only be set
            // through the constructor.
            private set
            {
                if (!Object.Equals(TaskBtsda, value))
                {
                    TaskBtsda = value;
                    Notify(() => TaskBtsdaEx);
                }
            }
        }


        bool isSelected = false;

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    Notify(() => IsSelected);
                }
            }
        }


        string fileName;

        public string FileName
        {
            get { return fileName; }
            set
            {
                if (!string.Equals(fileName, value, StringComparison.Ordinal))
                {
                    fileName = value;
                    Notify(() => FileName);
                }
            }
        }


        ImageSource icon;

        public ImageSource Icon
        {
            get { return icon; }
            set
            {
                if (!Object.Equals(icon, value))
                {
                    icon = value;
                    Notify(() => Icon);
                }
            }
        }


        string savePath;

        public string SavePath
        {
            get { return savePath; }
            set
            {
                if (!string.Equals(savePath, value, StringComparison.Ordinal))
                {
                    savePath = value;
                    Notify(() => SavePath);
                }
            }
        }


        double progress = 0;

        public double Progress
        {
            get { return progress; }
            set
            {
                if (progress != value)
                {
                    progress = value;
                    Notify(() => Progress);
                }
            }
        }


        /// <summary>
        /// Holds a percentage such as "45%" while the task is running, or a file size such as
        /// "3.00MB" once it has completed; see TaskBtsdaEx_ResetProgress.
        /// </summary>
        string downloadInfo;

        public string DownloadInfo
        {
            get { return downloadInfo; }
            set
            {
                if (!string.Equals(downloadInfo, value, StringComparison.Ordinal))
                {
                    downloadInfo = value;
                    Notify(() => DownloadInfo);
                }
            }
        }


        DownloadStatusType downloadStatus = DownloadStatusType.Waiting;

        public DownloadStatusType DownloadStatus
        {
            get { return downloadStatus; }
            set
            {
                if (downloadStatus != value)
                {
                    this.downloadStatus = value;
                    Notify(() => DownloadStatus);
                }
            }
        }

        /// <summary>
        /// Properties are assigned before anything can subscribe to PropertyChanged, so these first
        /// values reach no listener. daTask must be non-null because its path is read at once.
        /// </summary>
        public DownloadRecord(BTSDALib.BTSData daTask
            , bool isOpenWhenFinish)
        {
            this._openWhenFinish = isOpenWhenFinish;
            this.FileName = Path.GetFileName(daTask.SaveAsPath);
            this.SavePath = daTask.SaveAsPath;
            this.DownloadStatus = daTask.SaveAsExcel ? DownloadStatusType.WaitingExcel : DownloadStatusType.Waiting;
            this.TaskBtsdaEx = daTask;
            this.TaskBtsdaEx.ResetStatus += TaskBtsdaEx_ResetStatus;
            this.TaskBtsdaEx.ResetProgress += TaskBtsdaEx_ResetProgress;
            this.TaskBtsdaEx.DownloadNdcSuccess += TaskBtsdaEx_DownloadNdcSuccess;
        }

        /// <summary>
        /// 状态指示
        /// </summary>
        private void TaskBtsdaEx_ResetStatus(object sender, EventArgs e)
        {
            // Progress text is refreshed first, so a Completed task has its file-size text before
            // DownloadStatus changes and the backup thread starts.
            TaskBtsdaEx_ResetProgress(null,null);
            if (TaskBtsdaEx != null)
            {
                // The running and waiting states keep the Excel distinction taken from
                // SaveAsExcel, while Completed, Stopped and Errored each map to a single state.
                if (TaskBtsdaEx.SaveAsStatuss == BTSDALib.BTSData.SaveAsStatus.RunningBts)
                {
                    DownloadStatus = TaskBtsdaEx.SaveAsExcel ? DownloadStatusType.DownloadingExcel : DownloadStatusType.Downloading;
                }
                else if (TaskBtsdaEx.SaveAsStatuss == BTSDALib.BTSData.SaveAsStatus.Completed)
                {
                    DownloadStatus = DownloadStatusType.Completed;
                    // The copy runs on a background thread so the caller of this event is not
                    // blocked, and the thread does not keep the process alive at exit.
                    new System.Threading.Thread(DoRunCopyBackup) { IsBackground = true }.Start();
                }
                else if (TaskBtsdaEx.SaveAsStatuss == BTSDALib.BTSData.SaveAsStatus.Stopped)
                {
                    DownloadStatus = DownloadStatusType.Paused;
                }
                else if (TaskBtsdaEx.SaveAsStatuss == BTSDALib.BTSData.SaveAsStatus.Waiting)
                {
                    DownloadStatus = TaskBtsdaEx.SaveAsExcel ? DownloadStatusType.WaitingExcel : DownloadStatusType.Waiting;
                }
                else if (TaskBtsdaEx.SaveAsStatuss == BTSDALib.BTSData.SaveAsStatus.Errored)
                {
                    DownloadStatus = DownloadStatusType.Failed;
                }
                else
                {
                    // Any other status leaves DownloadStatus as it was and is only logged.
                    Common.LogFile.LogDebug(string.Format("未定义的下载状态{0}", TaskBtsdaEx.SaveAsStatuss));
                }
            }
        }

        private void TaskBtsdaEx_DownloadNdcSuccess(object sender, EventArgs e)
        {
            // The file is opened only if the record was created with the open flag, the path's
            // extension is .ndax in any letter case, and the file exists.
            if (this._openWhenFinish && Path.GetExtension(TaskBtsdaEx.SaveAsPath).ToUpper() == ".NDAX" && File.Exists(TaskBtsdaEx.SaveAsPath))//文件存在
            {
                // 启动外部程序
                string tempFileName = "\"" + AppDomain.CurrentDomain.BaseDirectory + "BTSDA.exe\"";
                // The arguments are the quoted file path followed by ####-separated HANDLE and
                // LANGUAGE fields. The handle is always zero, and the language is the configured
                // language enum as an integer.
                string tempArg = string.Format("\"{0}\"####HANDLE={1}####LANGUAGE={2}"
                    , TaskBtsdaEx.SaveAsPath, IntPtr.Zero.ToInt64(), (int)RuntimeData.SysConfig.Language);
                Common.LogFile.LogHit(tempArg);
                System.Diagnostics.Process.Start(tempFileName, tempArg);
            }
        }
        /// <summary>
        /// 进度指示
        /// </summary>
        private void TaskBtsdaEx_ResetProgress(object sender, EventArgs e)
        {
            if (TaskBtsdaEx != null)
            {
                if (TaskBtsdaEx.SaveAsStatuss == BTSDALib.BTSData.SaveAsStatus.Completed)
                {
                    // Worked example: a file of 3,145,728 bytes gives 3072 KB, which exceeds 1024,
                    // so it shows as 3.00MB. A file of 512,000 bytes shows as 500.00KB. A size of
                    // exactly 1024 KB stays in KB.
                    double len = Common.MyFile.GetFileLength(TaskBtsdaEx.SaveAsPath);
                    string danwei = "KB";
                    double size = len / 1024;

                    if (size > 1024)
                    {
                        size = size / 1024;
                        danwei = "MB";
                    }
                    DownloadInfo = string.Format("{0:F2}{1}", size, danwei);
                }
                else
                {
                    // Both properties take the same SaveAsProgress value; the text form adds a
                    // percent sign with no fixed number of decimals.
                    Progress = TaskBtsdaEx.SaveAsProgress;
                    DownloadInfo = string.Format("{0}%", TaskBtsdaEx.SaveAsProgress);
                }
            }
        }


        /// <summary>
        /// 执行带走备份
        /// </summary>
        private void DoRunCopyBackup()
        {
            // Exceptions from the lookups or from the main copy are caught and logged here,
            // because nothing else on this background thread would handle them.
            try
            {
                Common.BTS.RefreshLanguage(RuntimeData.SysConfig.Language);

                // Each early return means no backup is made: there is no task, the task has no
                // channel, no backup setting exists for this server, device, unit, channel and
                // test, or the setting's file type is not Ndax.
                if (TaskBtsdaEx == null) return;
                Common.Channel chl = TaskBtsdaEx.Chl;
                if (chl == null) return;
                Common.BackupParam param = Common.BackupManager.GetParam(chl.SvrIP, chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, chl.TestID);
                if (param == null) return;//未设置自动备份
                if (param.FileTypee != Common.BackupParam.FileType.Ndax) return;//单文件备份

                string barcode = string.Empty;
                string sn = string.Empty;
                if (param.FileNameTypee == Common.BackupParam.FileNameType.Barcode)
                {
                    barcode = Common.MySql.GetBarcode(param.SvrIP, (byte)param.DeviceType, param.DevID, param.UnitID, param.ChlID, param.TestID);
                }
                else if (param.FileNameTypee == Common.BackupParam.FileNameType.SN)
                {
                    sn = Common.MySql.GetTestNoteChlInfo(param.SvrIP, (byte)param.DeviceType, (ushort)param.DevID, param.UnitID, param.ChlID, param.TestID, -1).SN;
                }
                string customFileName = string.Empty;
                string customName = string.Empty;
                if (param.FileNameTypee == Common.BackupParam.FileNameType.Custom)
                {
                    customName = new BTSDALib.Download.SaveAsPath().GetCustomFileName(chl, param);
                }
                string remark = string.Empty;
                if (param.CreateDirByRemark)
                {
                    Common.MySql.GetRemark(param.SvrIP, (byte)param.DeviceType, (ushort)param.DevID, param.UnitID, param.ChlID, param.TestID, out remark);
                }
                // startTime stays DateTime.MinValue unless date folders are enabled, just as
                // remark stays empty unless remark folders are enabled.
                DateTime startTime = DateTime.MinValue;
                if (param.CreateDirByDate)
                {
                    startTime = Common.MySql.GetStartDateTime(param.SvrIP, (byte)param.DeviceType, (ushort)param.DevID, param.UnitID, param.ChlID, param.TestID);
                }
                // Path builds the target from the fetched parts and may set customFileName through
                // ref. The code then appends .ndax, and File.Copy overwrites any existing file
                // with the same name.
                string fullName = param.Path(barcode, sn, customName, RuntimeData.SysConfig.sysSet.BackupDefaultFileNameType, ref customFileName, false, startTime, remark) + ".ndax";
                File.Copy(TaskBtsdaEx.SaveAsPath, fullName, true);
                Common.LogFile.LogHit(string.Format("有自动备份任务，将文件{0}拷贝到{1}", TaskBtsdaEx.SaveAsPath, fullName));

                // If Path returned an existing directory in customFileName, a second copy is
                // placed there under the original file name. A failure of this copy is logged on
                // its own and does not undo the main backup.
                if (!string.IsNullOrWhiteSpace(customFileName) && Directory.Exists(customFileName))
                {
                    string tempName = System.IO.Path.Combine(customFileName, System.IO.Path.GetFileName(TaskBtsdaEx.SaveAsPath));
                    try
                    {
                        File.Copy(TaskBtsdaEx.SaveAsPath, tempName, true);
                    }
                    catch(Exception ex)
                    {
                        Common.LogFile.LogErr(string.Format("拷贝文件{0}到{1}失败：{2}", TaskBtsdaEx.SaveAsPath, tempName, ex.Message));
                    }
                }
            }
            catch(Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// NonSerialized on the event's backing field keeps subscribers out of binary
        /// serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Copying the delegate to a local avoids a null call if the last handler unsubscribes
            // between the check and the invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Reads the property name from a lambda such as () =&gt; Progress. The body must be a
        /// plain member access, otherwise the cast throws.
        /// </summary>
        private void Notify<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
        }
    }
}
