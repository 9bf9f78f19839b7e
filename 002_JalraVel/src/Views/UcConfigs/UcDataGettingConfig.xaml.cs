using System.Windows.Controls;

namespace JalraVel.Views.UcConfigs
{
    public partial class UcDataGettingConfig : UserControl
    {
        public UcDataGettingConfig()
        {
            InitializeComponent();
        }
    }
}
