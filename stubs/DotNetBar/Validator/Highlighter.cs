// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    /// <summary>
    /// 控件高亮组件：高亮的控件画上该颜色的背景，None 恢复原来的背景
    /// </summary>
    public class Highlighter : Component
    {
        private readonly Dictionary<Control, Color> _orgBackColor = new Dictionary<Control, Color>();

        public Control ContainerControl { get; set; }

        public void SetHighlightColor(Control control, eHighlightColor color)
        {
            if (!_orgBackColor.ContainsKey(control))
            {
                _orgBackColor[control] = control.BackColor;
            }
            switch (color)
            {
                case eHighlightColor.Red: control.BackColor = Color.MistyRose; break;
                case eHighlightColor.Blue: control.BackColor = Color.AliceBlue; break;
                case eHighlightColor.Green: control.BackColor = Color.Honeydew; break;
                case eHighlightColor.Orange: control.BackColor = Color.PapayaWhip; break;
                default:
                    control.BackColor = _orgBackColor[control];
                    _orgBackColor.Remove(control);
                    break;
            }
        }
    }
}
