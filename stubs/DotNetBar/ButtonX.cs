// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private string _tooltip = "";

        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value;
                _toolTip.SetToolTip(this, value);
            }
        }
    }
}
