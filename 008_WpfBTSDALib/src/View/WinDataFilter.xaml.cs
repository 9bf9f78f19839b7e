/*
 * Builds the filter window, storing the caller's test and open file before InitConfigData reads
 * them, so the source path and default save name come from that test.
 */
using System.Windows;
using BTSDALib;
using WpfCommon;

namespace WpfBTSDALib.View
{
    public partial class WinDataFilter
    {
        public WinDataFilter(ITestInfo test, Common.Nda.IBTSFile file)
        {
            InitializeComponent();
            _testInfo = test;
            _file = file;
            InitConfigData();
            txtSaveFileName.RegexValue = @"^\/:*?""<>|";

            DataContext = this;
            Loaded += WinDataFilter_Loaded;
        }

        private void WinDataFilter_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
