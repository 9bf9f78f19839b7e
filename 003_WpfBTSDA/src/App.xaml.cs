/*
 * Starts the WPF application as a single instance and prepares the shared runtime state before the
 * main window opens. On startup it looks for another process with the same name. If one is found,
 * it forwards this launch's command-line arguments to that process's main window in a WM_COPYDATA
 * message and shuts down. Otherwise AppRun hooks the three global exception events, fills
 * RuntimeData with the version, database settings, configuration and curve lists, applies the
 * configured culture and color skin, and only then builds and shows the main window.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using System.Reflection;
using System.Diagnostics;
using WpfCommon;
using Common;
using Common.Resource;
using WpfControl.Utils;
using WpfBTSDALib.View;
using _File = System.IO.File;
using System.Windows.Interop;
using System.Net.NetworkInformation;
using System.IO;

namespace WpfBTSDA
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Logging is set up before the instance check, so even a launch that only hands its
        /// arguments to a running instance is logged.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            LogFile.GetInstance().InitLog("BTSDA8.1", true);
            LogFile.LogHit(string.Format("启动BTS DA 8.1 {0}(R3)", "2023.12.19"));

            

            // A non-null result is another running process with the same name, and this launch
            // defers to it.
            var lastPcc = RuningInstance();
            if (lastPcc == null)
            {
                // base.OnStartup is called only on this path, inside AppRun, so a forwarding
                // launch never raises the Startup event.
                AppRun(e);
            }
            else
            {
                LogFile.LogHit("DA已启动，将现有DA置顶");
                Common.WndDefine.COPYDATASTRUCT_NDA _cdata = new Common.WndDefine.COPYDATASTRUCT_NDA();
                _cdata.dwData = new IntPtr((int)Common.WndDefine.WmCopyDataCommand.ActiveWindow);
                string args = string.Empty;
                // Arguments are joined with a "####" separator, e.g. "a" and "b" become
                // "a####b####".
                foreach (string arg in e.Args)
                {
                    args += arg + "####";
                }
                // TrimEnd removes every trailing '#', so "a####b####" becomes "a####b".
                _cdata.lpData = args.TrimEnd('#');
                // The size is worked out from the untrimmed string: its byte length in the default
                // encoding, doubled, plus one.
                _cdata.cbData = System.Text.Encoding.Default.GetBytes(args).Length * 2 + 1;
                // SendMessage waits for the target window to handle the message, and only then
                // does this process shut down.
                Common.WndDefine.SendMessage(lastPcc.MainWindowHandle, Common.WndDefine.WM_COPYDATA, 0, ref _cdata);
                this.Shutdown();
            }
        }

        private void AppRun(StartupEventArgs e)
        {
            try
            {
                base.OnStartup(e);
                // RuntimeData is static shared state that the main window and the rest of the
                // program read.
                RuntimeData.StartType = WinStartType.BTS_DA;
                System.Windows.Forms.Application.EnableVisualStyles();

                // Removing each handler before adding it keeps it subscribed exactly once, even if
                // AppRun runs more than once.
                this.DispatcherUnhandledException -= App_DispatcherUnhandledException;
                this.DispatcherUnhandledException += App_DispatcherUnhandledException;

                AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                TaskScheduler.UnobservedTaskException -= TaskScheduler_UnobservedTaskException;
                TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

                RuntimeData.DAVersion = string.Format("{0} ({1}) (R3)",
                    Assembly.GetExecutingAssembly().GetName().Version.ToString(), "2023.12.19");
                // Database name and credentials are stored on the static MySqlHelper before any
                // configuration loading or window construction below.
                InitMySql();
                RuntimeData.SysConfig = WpfCommon.SysconfigInit.LoadConfig();
                RuntimeData.CompareCurveList = WpfCommon.CurveListConfig.GetCurveCompareParamFromIni();
                RuntimeData.DACurveList = WpfCommon.CurveListConfig.GetCurveDAParamFromIni();
                // The culture and skin are applied before WinBTSDA is constructed, so they are
                // already in effect while the window is built.
                InitLanguage(RuntimeData.SysConfig.Language);
                InitSkin(RuntimeData.SysConfig.AppSkinType);
                RuntimeData.MainWin = new WinBTSDA(e.Args);
                RuntimeData.MainWin.Show();
            }
            catch (Exception err)
            {
                // A startup failure is logged and the application shuts down; no main window is shown.
                LogFile.LogErr(err.ToString());
                this.Shutdown();
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
        }

        #region 系统异常处理

        /// <summary>
        /// 进程唯一性
        /// </summary>
        public static Process RuningInstance()
        {
            // Finds processes by a fixed name and returns the first whose Id differs from this
            // one, or null if there is none.
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName("BTSDA");

            //遍历与当前进程名称相同的进程列表 
            foreach (Process process in processes)
            {
                //如果实例已经存在则忽略掉当前进程 
                if (process.Id != current.Id)
                {
                    return process;
                }
            }
            return null;
        }



        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // Unobserved task exceptions are only written to the console and the log, and nothing
            // is shown to the user.
            Console.WriteLine("UnobservedTaskException:" + e.Exception.Message);
            LogFile.LogErr(e.Exception.ToString());
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception exception = e.ExceptionObject as Exception;
            Console.WriteLine("UnhandledException:" + exception.Message);
            LogFile.LogErr(exception.ToString());
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the application running after an error on the UI
            // thread; the user sees a message box owned by the current main window.
            e.Handled = true;
            MessageBoxEx.ShowError(e.Exception.Message, Resource.error, Current.MainWindow);
            Console.WriteLine("DispatcherUnhandledException:" + e.Exception.Message);
            LogFile.LogErr(e.Exception.ToString());
        }
        #endregion

        private void InitMySql()
        {
            // The user name and password come from the appSettings keys DbUserName and DbPwd; a
            // missing key yields null.
            MySqlHelper.DbName = "bts63";
            MySqlHelper.UserName = ConfigurationManager.AppSettings["DbUserName"];
            MySqlHelper.Pwd = ConfigurationManager.AppSettings["DbPwd"];
        }

        private void InitLanguage(SysConfigParam.Language_Tpye type)
        {
            // Each case sets the UI culture, the formatting culture and Resource.Culture together.
            // FollowSystem is mapped to zh-CN, the same as Chinese, not to the operating system's
            // culture. An unknown value leaves all three cultures unchanged.
            switch (type)
            {
                case SysConfigParam.Language_Tpye.FollowSystem:
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
                    Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("zh-CN");
                    Resource.Culture = CultureInfo.GetCultureInfo("zh-CN");
                    break;
                case SysConfigParam.Language_Tpye.Chinese:
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
                    Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("zh-CN");
                    Resource.Culture = CultureInfo.GetCultureInfo("zh-CN");
                    break;
                case SysConfigParam.Language_Tpye.English:
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
                    Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en");
                    Resource.Culture = CultureInfo.GetCultureInfo("en");
                    break;
                case SysConfigParam.Language_Tpye.ChineseTraditional:
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-TW");
                    Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("zh-TW");
                    Resource.Culture = CultureInfo.GetCultureInfo("zh-TW");
                    break;
                case SysConfigParam.Language_Tpye.Korean:
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("ko");
                    Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("ko");
                    Resource.Culture = CultureInfo.GetCultureInfo("ko");
                    break;
                case SysConfigParam.Language_Tpye.Japanese:
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("ja");
                    Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("ja");
                    Resource.Culture = CultureInfo.GetCultureInfo("ja");
                    break;
                default:
                    break;
            }
        }

        private void InitSkin(AppSkinType type)
        {
            ResourceDictionary skin = null;
            // White and Dim each pick their own dictionary, and any other value falls back to the
            // black color dictionary.
            if (type == AppSkinType.White)
            {
                skin = new ResourceDictionary() { Source = new Uri("pack://application:,,,/WpfControl;component/Resources/Color.white.xaml", UriKind.RelativeOrAbsolute) };
            }
            else if (type == AppSkinType.Dim)
            {
                skin = new ResourceDictionary() { Source = new Uri("pack://application:,,,/WpfControl;component/Resources/Color.xaml", UriKind.RelativeOrAbsolute) };
            }
            else
            {
                skin = new ResourceDictionary() { Source = new Uri("pack://application:,,,/WpfControl;component/Resources/Color.black.xaml", UriKind.RelativeOrAbsolute) };
            }

            // Only the first merged dictionary whose Source contains "/Resources/Color." is
            // replaced; dictionaries without a Source are skipped. If none matches, the new skin
            // is never added.
            for (int i = 0; i < Application.Current.Resources.MergedDictionaries.Count; i++)
            {
                if (Application.Current.Resources.MergedDictionaries[i].Source != null)
                {
                    if (Application.Current.Resources.MergedDictionaries[i].Source.ToString().Contains("/Resources/Color."))
                    {
                        Application.Current.Resources.MergedDictionaries[i] = skin;
                        break;
                    }
                }
            }
        }
    }
}
