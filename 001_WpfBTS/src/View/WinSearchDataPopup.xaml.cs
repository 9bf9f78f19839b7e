/*
 * Code-behind for a popup window that only loads its XAML content in the constructor and adds no
 * fields, handlers or logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using WpfCommon;
using WpfControl.Controls;
using Common;
using Network;
using JalraVel;
using Common.Version;
using WpfControl;

namespace WpfBTS.View
{
    /// <summary>
    /// WinSearchDataPopup.xaml 的交互逻辑
    /// </summary>
    public partial class WinSearchDataPopup : WpfControl.Controls.WindowPopup
    {
        public WinSearchDataPopup()
        {
            this.InitializeComponent();
        }
    }
}
