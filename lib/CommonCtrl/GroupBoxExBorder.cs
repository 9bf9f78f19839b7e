/*
 * Draws a group box's frame and title itself, using BorderColor for the frame and BorderFontColor
 * for the title.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 可设置边框与标题颜色的分组框
    /// </summary>
    public class GroupBoxExBorder : GroupBox
    {
        public Color BorderColor { get; set; } = SystemColors.ControlDark;
        public Color BorderFontColor { get; set; } = SystemColors.ControlText;
        public Color DefaultBackgroundColor { get; set; } = SystemColors.Control;

        /// <summary>
        /// base.OnPaint is not called, so the standard frame and caption are never drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Size text = TextRenderer.MeasureText(Text, Font);
            // The frame starts half a text line down so its top edge runs through the title: a
            // text height of 16 puts the top at 8. Width-1 and Height-1 keep the right and bottom
            // lines inside the control.
            Rectangle rect = new Rectangle(0, text.Height / 2, Width - 1, Height - text.Height / 2 - 1);
            using (Pen pen = new Pen(BorderColor))
            {
                e.Graphics.DrawRectangle(pen, rect);
            }
            if (!string.IsNullOrEmpty(Text))
            {
                Rectangle textRect = new Rectangle(8, 0, text.Width, text.Height);
                using (SolidBrush back = new SolidBrush(BackColor))
                {
                    // Filling the title area with BackColor hides the frame line behind the text.
                    e.Graphics.FillRectangle(back, textRect);
                }
                TextRenderer.DrawText(e.Graphics, Text, Font, textRect, BorderFontColor);
            }
        }
    }
}
