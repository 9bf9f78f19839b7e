using System.Windows.Controls;

namespace JalraVel.Views.UcConfigs
{
    public partial class UcBasicsConfig : UserControl
    {
        public UcBasicsConfig()
        {
            InitializeComponent();
        }
    }
}
