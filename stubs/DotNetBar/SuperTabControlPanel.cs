// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 页签控件一页中的面板
    /// </summary>
    public class SuperTabControlPanel : Panel
    {
        public SuperTabItem TabItem { get; set; }
    }
}
