// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Collections.Generic;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 停靠区的布局：格子及排列方向
    /// </summary>
    public class DocumentDockContainer : DocumentBaseContainer
    {
        public List<DocumentBaseContainer> Documents { get; } = new List<DocumentBaseContainer>();
        public eOrientation Orientation { get; set; }

        public DocumentDockContainer()
        {
        }

        public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation)
        {
            Documents.AddRange(documents);
            Orientation = orientation;
        }
    }
}
