using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 窗体基类：右上角一个设置按钮(图片框)，单击时调用 OnSetClick
    /// </summary>
    public class FormEx : Form
    {
        protected PictureBox PictureBox_Set = new PictureBox();

        public FormEx()
        {
            PictureBox_Set.Size = new Size(16, 16);
            PictureBox_Set.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PictureBox_Set.Location = new Point(ClientSize.Width - PictureBox_Set.Width - 4, 4);
            PictureBox_Set.BorderStyle = BorderStyle.FixedSingle;
            PictureBox_Set.Cursor = Cursors.Hand;
            PictureBox_Set.Visible = false;
            PictureBox_Set.Click += (s, e) => OnSetClick(s, e);
            Controls.Add(PictureBox_Set);
        }

        /// <summary>
        /// 设置菜单是否正在显示
        /// </summary>
        public bool SetMenuOpened { get; set; }

        /// <summary>
        /// 单击设置按钮
        /// </summary>
        protected virtual void OnSetClick(object sender, EventArgs e)
        {
        }
    }
}
