using System.Windows.Controls;

namespace WpfBTS.View
{
    /// <summary>
    /// 查询视图: 历史数据页和日志页, 页签随 SearchType 切换
    /// </summary>
    public partial class UcSearchData : UserControl
    {
        public UcSearchData()
        {
            InitializeComponent();
        }
    }
}
