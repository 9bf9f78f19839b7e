/*
 * Starts the WPF client while keeping one running copy: on startup it looks for another process
 * with the same name and tries to bring its window to the front. If that works, this process shuts
 * down; otherwise it retries and eventually launches anyway. Launch registers handlers for
 * UI-thread, app-domain and task exceptions and shows a splash image. It then loads database
 * settings, configuration and the UI culture, in that order, before showing the main window.
 * Logging is set up first and flushed when startup ends, whatever path it took.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using Common.Resource;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using WpfBTS.ViewModel;
using WpfBTS.View;
using WpfControl.Utils;
using System.Runtime.InteropServices;
using WpfCommon;
using Common;

namespace WpfBTS
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		/// <summary>
		/// Path to the updater executable inside the Updater folder under the application's base
		/// directory.
		/// </summary>
		public static readonly string UpdateExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updater", @"Updater.exe");

		private const int SW_SHOWNOMAL = 1;
		/// <summary>
		/// Show-window command passed to ShowWindowAsync so the existing client comes back
		/// maximized.
		/// </summary>
		private const int SW_SHOWMAXIMIZED = 3;

    /// <summary>
    /// Win32 call that posts a show command to another process's window without waiting for it to
    /// finish.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
    private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

    /// <summary>
    /// SetForegroundWindow
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    protected override void OnStartup(StartupEventArgs e)
		{
			try
			{
				LogFile.GetInstance().InitLog("BTS", true);
				LogFile.LogHit($"启动客户端 {AutoVersion.Version} ({(IntPtr.Size == 4 ? "32" : "64")})");

        // Counts attempts: on the fourth failed attempt the client starts anyway, so a stuck
        // instance only delays startup. Each failed attempt can take about 3 seconds: 2.5 seconds
        // of foreground retries plus the 500 ms sleep below.
        int time = 1;
        while (true)
        {
          Process instance = RuningInstance();
          if (instance == null)
          {
						AppRun(e);
            break;
          }

					LogFile.LogHit("客户端已启动，将现有客户端置顶");
					// On success this process exits without ever creating its own window.
					if (HandleRunningInstance(instance))
					{
						Shutdown();
            break;
          }

					LogFile.LogErr(Resource.HaveOtherProg);

          if (time >= 4)
          {
						AppRun(e);
						break;
          }
					time++;
          Thread.Sleep(500);
        }
      }
			catch(Exception ex)
			{
        LogFile.LogErr("启动客户端时" + ex.ToString());
			}
			finally
			{
				// Runs whether startup launched, shut down or threw.
				LogFile.GetInstance().Flush();
			}
		}

		private void AppRun(StartupEventArgs e)
		{
			try
			{
        base.OnStartup(e);
				RuntimeData.StartType = WinStartType.BTS_Client;

				System.Windows.Forms.Application.EnableVisualStyles();
				// Removing each handler before adding it keeps it registered once, even if AppRun
				// runs more than once.
				this.DispatcherUnhandledException -= App_DispatcherUnhandledException;
				this.DispatcherUnhandledException += App_DispatcherUnhandledException;
				AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
				AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
				TaskScheduler.UnobservedTaskException -= TaskScheduler_UnobservedTaskException;
				TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

				var sp = new SplashScreen("Resources/Image/StartImg.png");
				// False keeps the splash open until the explicit Close below, after configuration
				// and language have loaded.
				sp.Show(false);

				RuntimeData.ClientVersion = $"{System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()} ({AutoVersion.BUILD_DATA}) (R3)";

				// Order matters: InitLanguage reads the language from RuntimeData.SysConfig, which
				// InitConfig fills in.
				InitMySql();
				InitConfig();
				InitLanguage(RuntimeData.SysConfig.Language);
				// The splash fades out over 100 ms.
				sp.Close(new TimeSpan(0, 0, 0, 0, 100));

				RuntimeData.MainWin = WpfBTS.MainWindow.Instance;
				WpfBTS.MainWindow.Instance.Show();
			}
			catch (Exception ex)
			{
				// Any setup failure is logged and ends the application instead of leaving it
				// without a main window.
				LogFile.LogErr(ex.ToString());
				Shutdown();
			}
		}

		private void InitResetMapPlatform()
        {
            WinResetChlMapViewModel resetChlMap = new WinResetChlMapViewModel();
        }

		/// <summary>
		/// Returns the first process named "BTS" other than this one, or null when there is none;
		/// only the process name is compared.
		/// </summary>
		public static Process RuningInstance()
		{
      Process currentProcess = Process.GetCurrentProcess();
      Process[] processes = Process.GetProcessesByName("BTS");
      foreach (Process process in processes)
      {
        if (process.Id != currentProcess.Id)
        {
          return process;
        }
      }

			return null;
		}

   
    /// <summary>
    /// Maximizes the other instance's main window, then tries up to six times, 500 ms apart, to
    /// make it the foreground window. Returns false once six calls have failed.
    /// </summary>
    private static bool HandleRunningInstance(Process instance)
    {
			ShowWindowAsync(instance.MainWindowHandle, SW_SHOWMAXIMIZED);
			int time = 0;
			while (!SetForegroundWindow(instance.MainWindowHandle))
			{
        time++;
        if (time >= 6)
        {
					LogFile.LogErr("通过Windows消息置顶现有客户端失败");
          return false;
        }
        Thread.Sleep(500);
      }

      LogFile.LogHit("通过Windows消息置顶现有客户端成功");
      return true;
    }

    protected override void OnExit(ExitEventArgs e)
		{
			base.OnExit(e);
		}

		/// <summary>
		/// Only logs the exception; it is not marked as observed.
		/// </summary>
		void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
		{
			if (e == null) return;
			Console.WriteLine("UnobservedTaskException:" + e.Exception.Message);
			LogFile.LogErr(e.Exception.ToString());
		}

		void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			if (e == null) return;
			Exception ex = e.ExceptionObject as Exception;
			Console.WriteLine("UnhandledException:" + ex.Message);
			LogFile.LogErr(ex.ToString());
		}

		/// <summary>
		/// Setting Handled keeps the application running after a UI-thread exception; the user sees
		/// the message and the full text is logged.
		/// </summary>
		void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			if (e == null) return;
			e.Handled = true;
			MessageBoxEx.ShowError(e.Exception.Message, Resource.error, null);
			Console.WriteLine("DispatcherUnhandledException:" + e.Exception.Message);
			LogFile.LogErr(e.Exception.ToString());
		}

		/// <summary>
		/// The database name is fixed in code, while the user name and password come from the
		/// DbUserName and DbPwd appSettings keys.
		/// </summary>
		private void InitMySql()
		{
			MySqlHelper.DbName = "bts63";
			MySqlHelper.UserName = ConfigurationManager.AppSettings["DbUserName"];
			MySqlHelper.Pwd = ConfigurationManager.AppSettings["DbPwd"];
		}

		/// <summary>
		/// Fills the shared RuntimeData with system settings and the compare and DA curve parameter
		/// lists.
		/// </summary>
		private void InitConfig()
		{
			RuntimeData.SysConfig = SysconfigInit.LoadConfig();
			RuntimeData.CompareCurveList = CurveListConfig.GetCurveCompareParamFromIni();
			RuntimeData.DACurveList = CurveListConfig.GetCurveDAParamFromIni();
		}

		private void InitLanguage(SysConfigParam.Language_Tpye type)
		{
			// Each case sets the thread's UI culture, its formatting culture and the resource
			// culture to the same value. An unlisted value leaves all three unchanged.
			switch (type)
			{
				// FollowSystem uses the same culture as Chinese.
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
  }
}
