using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 窗体基类
    /// </summary>
    public class FormEx : Form
    {
    }
}
