/*
 * A user control that pairs a label docked left with a LimitTextBox filling the rest. Its string
 * properties and Focus pass straight through to those two controls.
 */
using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 表格单元格里的编辑框：左边一个提示标签，右边一个限制输入的文本框
    /// </summary>
    public class laltxt : UserControl
    {
        private readonly Label lblTip = new Label();
        public LimitTextBox txtInfo = new LimitTextBox();

        public laltxt()
        {
            lblTip.AutoSize = true;
            lblTip.Dock = DockStyle.Left;
            txtInfo.Dock = DockStyle.Fill;
            // The fill control is added first: docking starts from the last added control, so the
            // label takes its left strip and the text box fills what remains.
            Controls.Add(txtInfo);
            Controls.Add(lblTip);
        }

        /// <summary>
        /// 提示文字
        /// </summary>
        public string strLblTip
        {
            get { return lblTip.Text; }
            set { lblTip.Text = value; }
        }

        /// <summary>
        /// 输入的文字
        /// </summary>
        public string strTxtInfo
        {
            get { return txtInfo.Text; }
            set { txtInfo.Text = value; }
        }

        /// <summary>
        /// Declared with new, not override, so only calls through a laltxt reference move focus to
        /// the text box.
        /// </summary>
        public new bool Focus()
        {
            return txtInfo.Focus();
        }
    }
}
