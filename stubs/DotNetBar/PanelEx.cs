// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 带外观设置的面板
    /// </summary>
    public class PanelEx : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public System.Drawing.Color CanvasColor { get; set; }
        public System.Drawing.Color DisabledBackColor { get; set; }
    }
}
