/*
 * A form base class with its own title panel (icon and text) docked on top and a small settings
 * picture box in the top-right corner. The settings box is shown only when a subclass overrides
 * OnSetClick, and it is placed in OnLoad once the client size is known. Its click goes to
 * OnSetClick. HeadHeight, EnableResize, MaxBox and MinBox map onto the panel height and the form's
 * border and caption box settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 窗体基类：顶部标题栏(图标、标题)，右上角一个设置按钮(图片框)，单击时调用 OnSetClick
    /// </summary>
    public class FormEx : Form
    {
        protected PictureBox PictureBox_Set = new PictureBox();
        protected Panel panelTitle = new Panel();
        protected PictureBox pictureBoxTitle = new PictureBox();
        protected Label lblTitle = new Label();

        public FormEx()
        {
            pictureBoxTitle.Size = new Size(16, 16);
            pictureBoxTitle.Location = new Point(5, 5);
            pictureBoxTitle.SizeMode = PictureBoxSizeMode.StretchImage;
            lblTitle.AutoSize = true;
            lblTitle.Location = new Point(26, 7);
            panelTitle.Dock = DockStyle.Top;
            // Height 0 means there is no title bar until HeadHeight or the subclass sets a height.
            panelTitle.Height = 0;
            panelTitle.Controls.Add(pictureBoxTitle);
            panelTitle.Controls.Add(lblTitle);
            Controls.Add(panelTitle);
            PictureBox_Set.Size = new Size(16, 16);
            PictureBox_Set.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PictureBox_Set.BorderStyle = BorderStyle.FixedSingle;
            PictureBox_Set.Cursor = Cursors.Hand;
            // 子类处理设置按钮(重写 OnSetClick)时才显示
            PictureBox_Set.Visible = GetType().GetMethod("OnSetClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).DeclaringType != typeof(FormEx);
            // The lambda calls the virtual method, so the subclass override is what runs.
            PictureBox_Set.Click += (s, e) => OnSetClick(s, e);
            Controls.Add(PictureBox_Set);
        }

        protected override void OnLoad(EventArgs e)
        {
            // 设置按钮在标题栏之上, 靠窗口右边
            PictureBox_Set.Location = new Point(ClientSize.Width - PictureBox_Set.Width - 4, 4);
            // Brought to the front so the docked title panel does not cover it; the Right anchor
            // keeps it at the right edge after later resizes.
            PictureBox_Set.BringToFront();
            base.OnLoad(e);
        }

        /// <summary>
        /// 设置菜单是否正在显示
        /// </summary>
        public bool SetMenuOpened { get; set; }

        /// <summary>
        /// 标题栏的图标
        /// </summary>
        public Image Image
        {
            get { return pictureBoxTitle.Image; }
            set { pictureBoxTitle.Image = value; }
        }

        /// <summary>
        /// 标题栏高度; 0 时没有标题栏(子类的设计代码也可直接设 panelTitle 的大小).
        /// 有标题栏的窗体不用系统的边框与标题, 窗体高度即客户区高度
        /// </summary>
        public int HeadHeight
        {
            get { return panelTitle.Height; }
            set
            {
                panelTitle.Height = value;
                panelTitle.Visible = value > 0;
                if (value > 0)
                {
                    // Setting 0 hides the panel but leaves FormBorderStyle as it is. A later
                    // EnableResize set replaces None with Sizable or FixedSingle and brings the
                    // system frame back.
                    FormBorderStyle = FormBorderStyle.None;
                }
            }
        }

        /// <summary>
        /// 可否拖动边框改变大小
        /// </summary>
        public bool EnableResize
        {
            get { return FormBorderStyle == FormBorderStyle.Sizable; }
            // false gives FixedSingle, not None.
            set { FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle; }
        }

        public bool MaxBox
        {
            get { return MaximizeBox; }
            set { MaximizeBox = value; }
        }

        public bool MinBox
        {
            get { return MinimizeBox; }
            set { MinimizeBox = value; }
        }

        /// <summary>
        /// 单击设置按钮
        /// </summary>
        protected virtual void OnSetClick(object sender, EventArgs e)
        {
        }
    }
}
