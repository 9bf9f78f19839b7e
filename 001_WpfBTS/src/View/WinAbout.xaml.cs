using Common;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using WpfControl.Controls;

namespace WpfBTS.View
{
    /// <summary>
    /// WinAbout.xaml 的交互逻辑
    /// </summary>
    public partial class WinAbout : WpfControl.Controls.WindowPopup
    {
        public string Version { get; set; }

        public string CompanyRight { get; set; }

        public WinAbout()
        {
            InitializeComponent();
            string vs = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string dateStr = "2023.12.19";
            // The version text combines the executing assembly's version number with a fixed
            // build-date string.
            Version = string.Format("BRAMEDOR_BTS_{0}_{1}", vs, dateStr);
            CompanyRight = string.Format("©{0} {1}", "BRAMEDOR", Common.Resource.Resource.allRightReserved);
            // The width comes from the main grid's ActualWidth plus a 24-pixel margin.
            Width = gridMain.ActualWidth + 24;
            DataContext = this;
        }
    }
}
