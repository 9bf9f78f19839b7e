// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 带标题栏的面板：标题文字显示在顶部
    /// </summary>
    public class ExpandablePanel : Panel
    {
        private readonly Label _title = new Label();

        public ExpandablePanel()
        {
            _title.Dock = DockStyle.Top;
            _title.Height = 26;
            _title.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(_title);
        }

        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public bool ExpandButtonVisible { get; set; }
        public bool HideControlsWhenCollapsed { get; set; }

        public string TitleText
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }
    }
}
