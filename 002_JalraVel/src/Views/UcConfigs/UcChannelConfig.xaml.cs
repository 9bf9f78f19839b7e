using System.Windows.Controls;

namespace JalraVel.Views.UcConfigs
{
    public partial class UcChannelConfig : UserControl
    {
        public UcChannelConfig()
        {
            InitializeComponent();
        }
    }
}
