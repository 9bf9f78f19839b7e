// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 停靠区与工具条的管理者：只保存设计器写入的停靠区
    /// </summary>
    public class DotNetBarManager : Component
    {
        public DotNetBarManager()
        {
        }

        public DotNetBarManager(IContainer container)
        {
            container.Add(this);
        }

        public bool AllowUserBarCustomize { get; set; }
        public bool MdiSystemItemVisible { get; set; }
        public Form ParentForm { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public DockSite TopDockSite { get; set; }
        public DockSite BottomDockSite { get; set; }
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite ToolbarTopDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
    }
}
