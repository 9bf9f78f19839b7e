// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 停靠区布局中放一个 Bar 的格子及其大小
    /// </summary>
    public class DocumentBarContainer : DocumentBaseContainer
    {
        public Bar Bar { get; private set; }
        public int LayoutWidth { get; private set; }
        public int LayoutHeight { get; private set; }

        public DocumentBarContainer(Bar bar, int width, int height)
        {
            Bar = bar;
            LayoutWidth = width;
            LayoutHeight = height;
        }
    }
}
