/*
 * Only loads the basic-settings XAML; this code-behind adds no logic.
 */
using System.Windows.Controls;

namespace JalraVel.Views.UcConfigs
{
    /// <summary>
    /// UcBasicsConfig.xaml 的交互逻辑
    /// </summary>
    public partial class UcBasicsConfig : UserControl
    {
        public UcBasicsConfig()
        {
            InitializeComponent();
        }
    }
}
