// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 页签控件的一页：页签文字与页中的面板
    /// </summary>
    public class SuperTabItem : BaseItem
    {
        public Control AttachedControl { get; set; }
    }
}
