using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 限制长度的多行文本框
    /// </summary>
    public class LimitRichTextBox : RichTextBox
    {
    }
}
