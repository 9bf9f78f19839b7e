/*
 * Code-behind for a WPF configuration user control; construction only builds the controls declared
 * in its XAML.
 */
using System.Windows.Controls;

namespace JalraVel.Views.UcConfigs
{
    /// <summary>
    /// UcDataGettingConfig.xaml 的交互逻辑
    /// </summary>
    public partial class UcDataGettingConfig : UserControl
    {
        public UcDataGettingConfig()
        {
            InitializeComponent();
        }
    }
}
