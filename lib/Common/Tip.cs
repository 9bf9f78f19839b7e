/*
 * Shows a small always-on-top tool window with a centred message and closes it on its own. The
 * constructor wires the timer's Tick to Close. OnLoad places the window at the bottom-right of the
 * primary screen and only then starts the countdown, so the display time is counted from load.
 * Timer must therefore be set before the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// 提示窗: 在屏幕右下角显示标题(Text)与提示(TipMsg), Timer毫秒后自动关闭
    /// </summary>
    public class Tip : Form
    {
        private readonly Label _lblMsg = new Label();
        private readonly Timer _timer = new Timer();

        public string TipMsg
        {
            get { return _lblMsg.Text; }
            set { _lblMsg.Text = value; }
        }

        public Color TipMsgColor
        {
            get { return _lblMsg.ForeColor; }
            set { _lblMsg.ForeColor = value; }
        }

        /// <summary>
        /// 显示的毫秒数
        /// </summary>
        public int Timer { get; set; } = 3000;

        public Tip()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(320, 160);
            _lblMsg.Dock = DockStyle.Fill;
            _lblMsg.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(_lblMsg);
            _timer.Tick += (sender, e) => Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // WorkingArea leaves out the taskbar, so the window sits just above it. Width and
            // Height are the 320 by 160 set in the constructor unless the caller changes them.
            Location = new Point(area.Right - Width, area.Bottom - Height);
            // A Windows Forms timer rejects an interval of zero or less, so smaller values are
            // raised to 1 ms; for example, Timer = 0 closes the tip on the first tick.
            _timer.Interval = Math.Max(1, Timer);
            _timer.Start();
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the timer stops it, so no Tick reaches the form after it is gone.
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
