/*
 * Drives the data-analysis window. Arguments come from the command line, or from a later instance
 * through WM_COPYDATA. OpenArgs parses them, and the last path-like one goes to OpenData, which
 * always closes the previous file first, so only one IBTSFile is held in _file, paired with its
 * BTSData in _testInfo. The window hook, installed once the native handle exists, also receives
 * settings pushed by another program and replaces the shared RuntimeData values. The filter, log
 * and channel-info buttons work on the open file and do nothing while none is open; closing the
 * window releases the file through CloseData.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using BTSDALib;
using Common;
using Common.Nda;
using Common.Ndc;
using Common.Resource;
using Microsoft.Win32;
using Newtonsoft.Json;
using WpfBTSDALib.ViewModel;
using WpfCommon;
using WpfControl.Utils;

namespace WpfBTSDALib.View
{
    /// <summary>
    /// 数据分析主窗口: 打开启动参数或第二个实例转来的数据文件, 列出记录, 提供数据筛选和设备日志;
    /// 参数以 "####" 分隔: 文件路径(可带引号), HANDLE=句柄, LANGUAGE=语言号
    /// </summary>
    public partial class WinBTSDA : Window
    {
        /// <summary>
        /// _testInfo and _file are set and cleared together, and _testInfo carries the path that
        /// CloseData hands back to Ndax.CloseFile, so _file is never non-null without it.
        /// </summary>
        private BTSData _testInfo;
        private IBTSFile _file;

        public WinBTSDA(string[] args)
        {
            InitializeComponent();
            // The hook can only be added after SourceInitialized, because before that the window
            // has no native handle for HwndSource to wrap.
            SourceInitialized += WinBTSDA_SourceInitialized;
            // Closing the window releases the open file the same way opening another file does.
            Closed += (s, e) => CloseData();
            // The constructor's arguments are joined with the same "####" separator a forwarded
            // message uses, so both go through one parser; e.g. {"a.ndax", "LANGUAGE=1"} becomes
            // "a.ndax####LANGUAGE=1".
            OpenArgs(string.Join("####", args));
        }

        private void WinBTSDA_SourceInitialized(object sender, EventArgs e)
        {
            HwndSource.FromHwnd(new WindowInteropHelper(this).Handle)?.AddHook(WndProc);
        }

        /// <summary>
        /// 第二个实例转来的参数(ActiveWindow), 以及另一程序保存设置后发来的设置(9001 全部, 9002 单位, 9003 数据分析, 9004 对比曲线, 9005 用户登录)
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only WM_COPYDATA is processed; every other message returns zero with handled left
            // false, so it reaches the default processing.
            if (msg != WndDefine.WM_COPYDATA)
            {
                return IntPtr.Zero;
            }
            try
            {
                // lParam points to a COPYDATASTRUCT: dwData selects the command and lpData carries
                // its text payload, which is the argument string for ActiveWindow and JSON for the
                // refresh commands.
                var data = (WndDefine.COPYDATASTRUCT_NDA)Marshal.PtrToStructure(lParam, typeof(WndDefine.COPYDATASTRUCT_NDA));
                switch ((WndDefine.WmCopyDataCommand)data.dwData.ToInt32())
                {
                    // A forwarded launch restores a minimized window before activating it, then
                    // opens the forwarded file as if it had been given at start-up.
                    case WndDefine.WmCopyDataCommand.ActiveWindow:
                        if (WindowState == WindowState.Minimized)
                        {
                            WindowState = WindowState.Normal;
                        }
                        Activate();
                        OpenArgs(data.lpData);
                        break;
                    case WndDefine.WmCopyDataCommand.RefreshConfig:
                        // Replaces the whole configuration object, while the two cases below
                        // replace only one section inside the current SysConfig.
                        RuntimeData.SysConfig = JsonConvert.DeserializeObject<SysConfigParam>(data.lpData);
                        break;
                    case WndDefine.WmCopyDataCommand.RefreshConfigUnit:
                        RuntimeData.SysConfig.SysUnit = JsonConvert.DeserializeObject<SystemUnit>(data.lpData);
                        break;
                    case WndDefine.WmCopyDataCommand.RefreshConfigDA:
                        RuntimeData.SysConfig.SysDA = JsonConvert.DeserializeObject<SystemDA>(data.lpData);
                        break;
                    case WndDefine.WmCopyDataCommand.RefreshCompareCurveList:
                        RuntimeData.CompareCurveList = JsonConvert.DeserializeObject<System.Collections.Generic.List<CurveParam>>(data.lpData);
                        break;
                    case WndDefine.WmCopyDataCommand.RefreshUserLogin:
                        LogFile.LogHit("用户登录已改变");
                        break;
                }
                // Any WM_COPYDATA that decoded without throwing is marked handled, including
                // command values that match no case.
                handled = true;
            }
            catch (Exception ex)
            {
                // A bad structure or bad JSON is logged and the message stays unhandled; the
                // exception never reaches the message loop.
                LogFile.LogErr($"WndProc {ex}");
            }
            return IntPtr.Zero;
        }

        private void OpenArgs(string args)
        {
            string path = null;
            // RemoveEmptyEntries drops the empty pieces left by leading, trailing or doubled
            // separators.
            foreach (var arg in (args ?? string.Empty).Split(new[] { "####" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int lang;
                // Substring(9) skips the "LANGUAGE=" prefix. A non-numeric value fails TryParse,
                // and that piece then falls through to the path branch below.
                if (arg.StartsWith("LANGUAGE=") && int.TryParse(arg.Substring(9), out lang))
                {
                    RuntimeData.SysConfig.Language = (SysConfigParam.Language_Tpye)lang;
                    BTS.RefreshLanguage(RuntimeData.SysConfig.Language);
                }
                else if (!arg.StartsWith("HANDLE="))
                {
                    // Any other piece is taken as a path, with surrounding quotes and spaces
                    // stripped; when several are given, the last one wins.
                    path = arg.Trim('"', ' ');
                }
            }
            // Arguments holding only a language or a handle change settings without closing the
            // file already open.
            if (!string.IsNullOrWhiteSpace(path))
            {
                OpenData(path);
            }
        }

        private void OpenData(string path)
        {
            // The previous file is closed before the new open is tried, so a failed open leaves
            // the window empty rather than still showing the old file.
            CloseData();
            string msg = string.Empty;
            _file = Ndax.OpenFile(path, null, ref msg);
            if (_file == null)
            {
                MessageBoxEx.ShowWarning($"{Resource.OpenFileFailed}:{msg}", Resource.warning);
                return;
            }
            // FilePathName keeps the exact path that CloseData later passes to Ndax.CloseFile; the
            // executing assembly's version string goes to BTSData.
            _testInfo = new BTSData(Assembly.GetExecutingAssembly().GetName().Version.ToString()) { FilePathName = path };
            txtFile.Text = path;
            // Only an NdcFile exposes ListData; any other IBTSFile opens but leaves the grid
            // empty.
            gridData.ItemsSource = (_file as NdcFile)?.ListData;
        }

        private void CloseData()
        {
            if (_file != null)
            {
                Ndax.CloseFile(_testInfo.FilePathName, _file);
            }
            _file = null;
            _testInfo = null;
            gridData.ItemsSource = null;
            txtFile.Text = string.Empty;
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog { Filter = "*.ndax|*.ndax" };
            if (dlg.ShowDialog(this) == true)
            {
                OpenData(dlg.FileName);
            }
        }

        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {
            if (_file == null)
            {
                return;
            }
            // When the filter dialog is confirmed, its output file replaces the current one, which
            // OpenData closes first.
            var win = new WinDataFilter(_testInfo, _file) { Owner = this };
            if (win.ShowDialog() == true)
            {
                OpenData(win.FilterFilePath);
            }
        }

        private void btnLog_Click(object sender, RoutedEventArgs e)
        {
            if (_file == null)
            {
                return;
            }
            var win = new WinShowLog(_file) { Owner = this };
            // Double-clicking a log entry selects and scrolls to the data row with the same SeqID;
            // nothing is selected when no row matches.
            win.OnDoubleClickLog += (s, log) =>
            {
                var row = (_file as NdcFile)?.ListData.FirstOrDefault(r => r.SeqID == log.SeqID);
                if (row != null)
                {
                    gridData.SelectedItem = row;
                    gridData.ScrollIntoView(row);
                }
            };
            // Shown modeless, so the log can stay open while rows are picked in the grid.
            win.Show();
        }

        /// <summary>
        /// 通道信息: 导出文件解开后所在目录里的 TestInfo.xml、Step.xml(9s 为 Step.xmlx) 为最新的测试信息和工步,
        /// Step{n}/TestInfo{n}/AdvancedPrt{n} 为第 n 次修改前的(n 从 1 起连续)
        /// </summary>
        private void btnChlInfo_Click(object sender, RoutedEventArgs e)
        {
            var ndc = _file as NdcFile;
            if (ndc == null)
            {
                return;
            }
            // The unpacked export directory is taken from the location of the main data file.
            string dir = Path.GetDirectoryName(ndc.FullFilePathMain);
            bool b9s = _file.Is9s();
            var info = new XmlTestInfo();
            info.LoadFile(Path.Combine(dir, "TestInfo.xml"));
            // Counts the saved modification files. modifyCount ends one past the last consecutive
            // Step{n} file; e.g. with Step1 and Step2 present and no Step3 it ends at 3, and a gap
            // in the numbering stops the count.
            int modifyCount = 1;
            while (File.Exists(Path.Combine(dir, $"Step{modifyCount}{(b9s ? ".xmlx" : ".xml")}")))
            {
                modifyCount++;
            }
            WinChannelInfoViewModel viewModel = new WinChannelInfoViewModel();
            // Only the 9-series type is set explicitly; every other file gets an undefined device
            // type.
            viewModel.Channel = new Channel { DevType = b9s ? DevType.type.BTS9S : DevType.type.undefined, ChlID = info.Chl, TestID = info.TestID };
            viewModel._sysConfig = RuntimeData.SysConfig;
            viewModel.TestID = info.TestID;
            viewModel.StartType = RuntimeData.StartType;
            viewModel.FormTypee = WinChannelInfoViewModel.FormType.NdaxFile;
            viewModel.NdcFileDir = dir;
            viewModel.ModifyCount = modifyCount;
            viewModel.StartTime = info.StartTime;
            viewModel.StepName = info.StepName;
            viewModel.FormationName = info.Formation;
            viewModel.BarCode = info.Barcode;
            // When a step loader returns null, an empty step object is used instead, so the view
            // model always has a step to show.
            if (b9s)
            {
                viewModel.step9 = XmlStep9.LoadStepFile(Path.Combine(dir, "Step.xmlx")) ?? new Step9();
            }
            else
            {
                viewModel.step = XmlStep.LoadStepFile(Path.Combine(dir, "Step.xml"), RuntimeData.SysConfig.sysSet.ByteCodePath) ?? new Step();
            }
            viewModel.Init();
            WinChannelInfo win = new WinChannelInfo();
            win.DataContext = viewModel;
            win.InitWinConfig();
            win.Owner = this;
            // 模态打开: 窗口开着时数据文件(及其解开的目录)不会被换掉, 翻看修改记录时文件都在
            win.ShowDialog();
            // Disposed only after the modal window has returned.
            viewModel.Dispose();
        }
    }
}
