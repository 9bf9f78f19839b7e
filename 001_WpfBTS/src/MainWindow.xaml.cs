/*
 * Keeps one main window per process: Instance creates it on first use and returns the same object
 * afterwards. The private constructor loads the XAML and only then calls SetViewModel, which sets
 * the DataContext.
 */
using System.Windows;

namespace WpfBTS
{
    /// <summary>
    /// 主窗体: 菜单、服务器/设备树、通道面板、查询视图和状态栏, 都绑定到 MainViewModel
    /// </summary>
    public partial class MainWindow : Window
    {
        private static MainWindow _instance;

        public static MainWindow Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MainWindow();
                }
                return _instance;
            }
        }

        private MainWindow()
        {
            InitializeComponent();
            SetViewModel();
        }

        /// <summary>
        /// 创建 MainViewModel (服务器树、客户端连接、刷新定时器) 并设为窗体的 DataContext
        /// </summary>
        partial void SetViewModel();
    }
}
