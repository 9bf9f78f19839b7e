// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    /// <summary>
    /// 控件高亮组件：记录所属容器
    /// </summary>
    public class Highlighter : Component
    {
        public Control ContainerControl { get; set; }
    }
}
