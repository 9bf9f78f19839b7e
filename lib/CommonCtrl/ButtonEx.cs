using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 按钮
    /// </summary>
    public class ButtonEx : Button
    {
    }
}
