// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 停靠条上的一页：页签文字与页中显示的控件
    /// </summary>
    public class DockContainerItem : BaseItem
    {
        public Control Control { get; set; }
        public Size DefaultFloatingSize { get; set; }

        public DockContainerItem()
        {
        }

        public DockContainerItem(string name, string text)
        {
            Name = name;
            Text = text;
        }
    }
}
