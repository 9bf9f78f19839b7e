// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// 带标题的分组面板
    /// </summary>
    public class GroupPanel : PanelControl
    {
        public Color DisabledBackColor { get; set; }
        public bool DrawTitleBox { get; set; }
    }
}
