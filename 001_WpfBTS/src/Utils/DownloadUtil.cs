/*
 * Finds each channel's test data file through the path stored in the database and starts BTSDA.exe
 * from the program folder on it. Opened files are kept in a list that is loaded from and appended
 * to Download\records.txt. One lazily created instance is shared through Instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Common;
using Common.Resource;
using Infrastructure.Utils;
using WpfCommon;
using WpfControl.Utils;

namespace WpfBTS.Utils
{
    /// <summary>
    /// 测试数据的取得: 按数据库里记的 ndc_path 找到测试的数据文件, 交给数据分析程序 BTSDA 打开;
    /// 打开过的文件列在下载记录里(底部状态栏的"下载")
    /// </summary>
    public class DownloadUtil
    {
        private static readonly object _lock = new object();
        private static DownloadUtil _instance;

        public static DownloadUtil Instance
        {
            get
            {
                // The lock makes the null check and the creation one step, so two threads can't
                // create two instances.
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new DownloadUtil();
                    }
                    return _instance;
                }
            }
        }

        /// <summary>
        /// 打开过的数据文件
        /// </summary>
        public ThreadSafeObservableCollection<string> Records { get; } = new ThreadSafeObservableCollection<string>();

        /// <summary>
        /// 下载记录文件: 程序目录下 Download\records.txt, 每行一个数据文件
        /// </summary>
        private string RecordFile => Path.Combine(Common.BTS.ExePath(), "Download", "records.txt");

        /// <summary>
        /// 读入以前的下载记录
        /// </summary>
        public void InitDownloadUnit()
        {
            // Clearing first means a second call reloads the list instead of doubling it; blank
            // lines in the file are skipped.
            Records.Clear();
            if (File.Exists(RecordFile))
            {
                foreach (string line in File.ReadAllLines(RecordFile).Where(l => !string.IsNullOrWhiteSpace(l)))
                {
                    Records.Add(line);
                }
            }
        }

        /// <summary>
        /// 通道测试的数据文件; 数据库没有记录时为空串
        /// </summary>
        public string GetDataFile(Channel chl)
        {
            // DevType is cast to byte for the query; the server IP, the device, unit and channel
            // IDs and the test ID together pick out the test.
            return Common.MySql.GetNdcPath(chl.SvrIP, (byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, chl.TestID);
        }

        /// <summary>
        /// 用 BTSDA 打开各通道测试的数据文件; 文件在本机找不到时提示
        /// </summary>
        public void OpenInBtsda(List<Channel> chls)
        {
            // Null channels are skipped, and each remaining channel starts its own BTSDA process.
            foreach (Channel chl in chls.Where(c => c != null))
            {
                string path = GetDataFile(chl);
                // A blank path, or one not found on this machine, shows a warning with the channel
                // and the path, then moves on to the next channel.
                if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                {
                    MessageBoxEx.ShowWarning(string.Format("{0}:{1} {2}", Resource.OpenFileFailed, chl.ToString(true, true, true), path), Resource.warning);
                    continue;
                }
                string btsda = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BTSDA.exe");
                // The path is quoted and the fields are joined by ####; HANDLE is always 0 because
                // IntPtr.Zero is passed, and LANGUAGE is the integer value of the language
                // setting.
                string args = string.Format("\"{0}\"####HANDLE={1}####LANGUAGE={2}", path, IntPtr.Zero.ToInt64(), (int)RuntimeData.SysConfig.Language);
                LogFile.LogHit(btsda + " " + args);
                Process.Start(btsda, args);
                AddRecord(path);
            }
        }

        private void AddRecord(string path)
        {
            // Skipping known paths keeps both the list and the file free of duplicates.
            if (Records.Contains(path))
            {
                return;
            }
            Records.Add(path);
            // The Download folder may not exist yet, and AppendAllText needs it to.
            Directory.CreateDirectory(Path.GetDirectoryName(RecordFile));
            File.AppendAllText(RecordFile, path + Environment.NewLine);
        }

        /// <summary>
        /// 显示下载记录, 双击一行用 BTSDA 打开
        /// </summary>
        public void ShowDownloadView(bool bActivate)
        {
            // Each call builds a new window over the shared Records, so new entries show in every
            // open window.
            var list = new System.Windows.Controls.ListBox { ItemsSource = Records };
            list.MouseDoubleClick += (s, e) =>
            {
                string path = list.SelectedItem as string;
                // Double-clicking a file that no longer exists does nothing.
                if (path != null && File.Exists(path))
                {
                    Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BTSDA.exe"),
                        string.Format("\"{0}\"####HANDLE=0####LANGUAGE={1}", path, (int)RuntimeData.SysConfig.Language));
                }
            };
            var win = new System.Windows.Window { Title = Resource.download, Width = 480, Height = 320, Content = list, ShowInTaskbar = false };
            RuntimeData.SetLocationToMainWinRightBottom(win);
            win.Show();
            if (bActivate)
            {
                win.Activate();
            }
        }
    }
}
