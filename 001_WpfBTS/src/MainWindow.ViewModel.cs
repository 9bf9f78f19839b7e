/*
 * Implements the constructor's SetViewModel hook: it binds the window to the shared MainViewModel,
 * starts a cached-token login on a pool thread once the window has loaded, and on close may start
 * the program again before shutting down.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using WpfBTS.ViewModel;

namespace WpfBTS
{
    public partial class MainWindow
    {
        partial void SetViewModel()
        {
            DataContext = MainViewModel.Instance;
            // 用本地保存的Token登录; 登录成功时 MainViewModel 上传用户设备信息
            Loaded += (sender, e) => Task.Run(() => MainViewModel.Instance.LoginViewModel.LoginWithCacheToken());
            // 隐藏的设置窗体还在, 主窗体关闭时退出程序; 启动模式改了(Restart)则再启动客户端
            Closed += (sender, e) =>
            {
                if (MainViewModel.Instance.IsRestart)
                {
                    // Starts a new process from the same executable before Shutdown ends this one.
                    Process.Start(Process.GetCurrentProcess().MainModule.FileName);
                }
                Application.Current.Shutdown();
            };
        }
    }
}
