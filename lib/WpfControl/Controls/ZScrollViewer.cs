using System.Windows.Controls;

namespace WpfControl.Controls
{
    /// <summary>
    /// 配置页的滚动容器
    /// </summary>
    public class ZScrollViewer : ScrollViewer
    {
    }
}
