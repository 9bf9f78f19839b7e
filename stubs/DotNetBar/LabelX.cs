// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Label, BaseItemControl
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool AntiAlias { get; set; }
        public bool WordWrap { get; set; }
        public eDotNetBarStyle Style { get; set; }

        /// <summary>
        /// 文字水平对齐，映射到 Label.TextAlign
        /// </summary>
        public StringAlignment TextAlignment
        {
            get
            {
                switch (TextAlign)
                {
                    case ContentAlignment.MiddleCenter: return StringAlignment.Center;
                    case ContentAlignment.MiddleRight: return StringAlignment.Far;
                    default: return StringAlignment.Near;
                }
            }
            set
            {
                TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter
                    : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
        }
    }
}
