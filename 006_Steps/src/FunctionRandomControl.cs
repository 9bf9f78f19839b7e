/*
 * Combines a min text box, a max text box and a docked "..." button into one control that
 * re-raises their UI events as two of its own. A button click becomes SelectEventArags, and a text
 * change in either box becomes RangeValueChanged. Callers load both values with SetTextValue and
 * read them back as raw, unvalidated strings through MinValue and MaxValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Steps
{
    /// <summary>
    /// 条件表中随机函数的编辑：最小值、最大值两个文本框与一个重新选择函数的按钮
    /// </summary>
    public class FunctionRandomControl : UserControl
    {
        private readonly TextBox txtMin = new TextBox();
        private readonly TextBox txtMax = new TextBox();
        private readonly Button btnSelect = new Button();

        /// <summary>
        /// 点按钮重新选择函数
        /// </summary>
        public event EventHandler SelectEventArags;
        /// <summary>
        /// 最小值或最大值改变
        /// </summary>
        public event EventHandler RangeValueChanged;

        public FunctionRandomControl()
        {
            btnSelect.Text = "...";
            btnSelect.Width = 24;
            btnSelect.Dock = DockStyle.Right;
            txtMin.Width = 60;
            txtMax.Width = 60;
            // The min box stays at Left 0 with width 60, so Left 62 leaves a 2-pixel gap between
            // the boxes.
            txtMax.Left = 62;
            Controls.Add(txtMin);
            Controls.Add(txtMax);
            Controls.Add(btnSelect);
            // Events are raised with this control as sender, not the inner button or box.
            btnSelect.Click += (s, e) => SelectEventArags?.Invoke(this, EventArgs.Empty);
            txtMin.TextChanged += (s, e) => RangeValueChanged?.Invoke(this, EventArgs.Empty);
            txtMax.TextChanged += (s, e) => RangeValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public string MinValue
        {
            get { return txtMin.Text; }
        }

        public string MaxValue
        {
            get { return txtMax.Text; }
        }

        /// <summary>
        /// Each assignment can raise TextChanged, so loading values may fire RangeValueChanged up
        /// to twice.
        /// </summary>
        public void SetTextValue(string min, string max)
        {
            txtMin.Text = min;
            txtMax.Text = max;
        }

        /// <summary>
        /// 子控件整体偏移, 对齐单元格
        /// </summary>
        public void SetControlLocationOff(int x, int y)
        {
            // Only the text boxes shift, because the button's place is fixed by its right docking
            // rather than by Location.
            foreach (Control c in new Control[] { txtMin, txtMax })
            {
                c.Location = new Point(c.Left + x, c.Top + y);
            }
        }
    }
}
