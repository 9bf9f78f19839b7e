using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Steps
{
    /// <summary>
    /// 带下拉项的按钮：单击时列出 SubItems，选中一项即引发该项的 Click
    /// </summary>
    public class ButtonSub : ButtonX
    {
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();

        public List<ButtonItem> SubItems { get; } = new List<ButtonItem>();

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            _menu.Items.Clear();
            foreach (ButtonItem item in SubItems)
            {
                if (!item.Visible)
                {
                    continue;
                }
                ButtonItem sub = item;
                ToolStripMenuItem mi = new ToolStripMenuItem(sub.Text);
                mi.Enabled = sub.Enabled;
                mi.Click += (s, a) => sub.RaiseClick();
                _menu.Items.Add(mi);
            }
            if (_menu.Items.Count > 0)
            {
                _menu.Show(this, 0, Height);
            }
        }
    }
}
