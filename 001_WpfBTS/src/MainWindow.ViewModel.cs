using WpfBTS.ViewModel;

namespace WpfBTS
{
    public partial class MainWindow
    {
        partial void SetViewModel()
        {
            DataContext = MainViewModel.Instance;
        }
    }
}
