using System.Windows.Controls;

namespace JalraVel.Views.UcConfigs
{
    public partial class UcStepConfig : UserControl
    {
        public UcStepConfig()
        {
            InitializeComponent();
        }
    }
}
