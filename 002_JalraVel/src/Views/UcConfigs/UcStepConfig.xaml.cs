/*
 * Code-behind for a WPF user control whose constructor only builds the content declared in its
 * XAML.
 */
using System.Windows.Controls;

namespace JalraVel.Views.UcConfigs
{
    /// <summary>
    /// UcStepConfig.xaml 的交互逻辑
    /// </summary>
    public partial class UcStepConfig : UserControl
    {
        public UcStepConfig()
        {
            InitializeComponent();
        }
    }
}
