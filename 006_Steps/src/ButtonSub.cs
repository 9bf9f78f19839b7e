/*
 * Split button: a ButtonX with a drop arrow drawn in a 16-pixel strip at its right edge. Releasing
 * the left button inside that strip opens a context menu built from SubItems. OnClick drops clicks
 * that land in the strip, so only the rest of the button raises Click. Choosing a menu entry
 * raises Click on the matching ButtonItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Steps
{
    /// <summary>
    /// 带下拉项的按钮：单击按钮引发 Click，单击右边的箭头列出 SubItems，选中一项即引发该项的 Click
    /// </summary>
    public class ButtonSub : ButtonX
    {
        private const int ArrowWidth = 16;
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();

        public List<ButtonItem> SubItems { get; } = new List<ButtonItem>();

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // For a 100×24 button, x = 100 - 8 - 4 = 88 and y = 10, so the arrow is the triangle
            // (88,10), (95,10), (91,14).
            int x = Width - ArrowWidth / 2 - 4;
            int y = Height / 2 - 2;
            pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left && mevent.X >= Width - ArrowWidth)
            {
                ShowSubItems();
                return;
            }
            base.OnMouseUp(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            Point p = PointToClient(Cursor.Position);
            // The release over the strip has already opened the menu in OnMouseUp. This check
            // keeps the same release from also raising Click.
            if (p.X >= Width - ArrowWidth && ClientRectangle.Contains(p))
            {
                return;
            }
            base.OnClick(e);
        }

        private void ShowSubItems()
        {
            // The menu is rebuilt every time, so it uses each item's current Text and Enabled
            // state. Hidden items are left out, and an empty menu is not shown.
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
