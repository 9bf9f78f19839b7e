using System.Windows.Controls;

namespace JalraVel.Views.UcConfigs
{
    public partial class UcDAToolConfig : UserControl
    {
        public UcDAToolConfig()
        {
            InitializeComponent();
        }
    }
}
