/*
 * Sizes and centres a popup that shows the result of a version check run by its
 * WinUpdateVersionViewModel. On Loaded it subscribes to the view model's resize notice, sizes the
 * window once, then refreshes the language and runs CheckVersion on a background task. ResizeWin
 * is reached from the load, from stackMain growing or shrinking, and from the view model's notice,
 * and it recomputes the size from the current layout every time.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WpfBTS.ViewModel;

namespace WpfBTS.View
{
    /// <summary>
    /// WinUpdateVersion.xaml 的交互逻辑
    /// </summary>
    public partial class WinUpdateVersion : WpfControl.Controls.WindowPopup
    {
        public WinUpdateVersion()
        {
            InitializeComponent();

            // Starting size, used until the first ResizeWin replaces it from measured content.
            Width = 273;
            Height = 224;

            Loaded += WinUpdateVersion_Loaded;

            stackMain.SizeChanged += StackMain_SizeChanged;
        }

        private void StackMain_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ResizeWin();
        }

        private void WinUpdateVersion_Loaded(object sender, RoutedEventArgs e)
        {
            // Requires DataContext to already hold a WinUpdateVersionViewModel when Loaded fires,
            // since vm is dereferenced without a check.
            var vm = DataContext as WinUpdateVersionViewModel;

            vm.NoticeResizeWinEvent += Vm_NoticeResizeWinEvent;

            ResizeWin();
            // The language refresh and CheckVersion run off the UI thread, so a resize notice
            // raised during the check can arrive from this task's thread.
            Task.Run(() =>
            {
                Common.BTS.RefreshLanguage(WpfCommon.RuntimeData.SysConfig.Language);
                vm.CheckVersion();
            });
        }

        private void Vm_NoticeResizeWinEvent(object sender, EventArgs e)
        {
            ResizeWin();
        }

        void ResizeWin ()
        {
            // Marshals onto the window's dispatcher because callers include the background version
            // check and the layout event.
            Dispatcher.Invoke(()=>
            {
                var vm = DataContext as WinUpdateVersionViewModel;

                // Height is stackMain's measured height plus fixed margins, with 26 more when a
                // new version exists; for example, 100 gives 100+53+34+24 = 211, or 237 with a new
                // version.
                double dHeight = stackMain.ActualHeight + 53 + 34 + 24 + (vm.HaveNewVersion ? 26: 0);
                double dWidth = Math.Max(stackServerTitle.ActualWidth, stackClientTitle.ActualWidth) + 30 + 24;
                if(vm.HaveNewVersion)
                {
                    // A new version overrides the measured width with a fixed 608.
                    dWidth = 608;
                }
                // Centres on the primary screen's working area; a 1920-wide area and a 608 width
                // give a Left of 656.
                double left = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - dWidth) / 2;
                double top = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - dHeight) / 2;

                Height = dHeight;
                Width = dWidth;
                Left = left;
                Top = top;
            });
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void btnUpgrade_Click(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
