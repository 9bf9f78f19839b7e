using System.Windows.Controls;

namespace JalraVel.Views.UcConfigs
{
    public partial class UcUnitConfig : UserControl
    {
        public UcUnitConfig()
        {
            InitializeComponent();
        }
    }
}
