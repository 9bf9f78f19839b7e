// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 停靠面板的外观：只保存设计器写入的值
    /// </summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public int GradientAngle { get; set; }
        public eBorderType Border { get; set; }
        public ColorEx BackColor { get; } = new ColorEx();
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
    }
}
