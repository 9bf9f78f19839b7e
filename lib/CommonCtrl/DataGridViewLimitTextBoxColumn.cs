/*
 * Gives a grid text column the same input rules as LimitTextBox. The column holds the settings,
 * and each Cell hooks the editing TextBox's KeyPress to filter keys through
 * LimitTextBox.IsKeyAllowed and an optional double-width length limit. It then rejects invalid
 * text when the value is parsed. The static checks are shared with LimitTextBox, so changing them
 * changes both.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 限制输入的文本列：编辑时按列的 TextInputType/Min/Max/RegexValue 检查
    /// </summary>
    public class DataGridViewLimitTextBoxColumn : DataGridViewTextBoxColumn
    {
        public LimitTextBox.InputType TextInputType { get; set; } = LimitTextBox.InputType.Regex;
        public double Min { get; set; } = double.MinValue;
        public double Max { get; set; } = double.MaxValue;
        public string RegexValue { get; set; } = "";
        /// <summary>
        /// 计算长度(MaxInputLength)时汉字等全角字符算两个
        /// </summary>
        public bool ChDoubleLen { get; set; }

        public DataGridViewLimitTextBoxColumn()
        {
            // Cells for new rows are copied from this template, so every cell gets the editing
            // hooks.
            CellTemplate = new Cell();
        }

        public override object Clone()
        {
            // base.Clone copies only the base column's properties; without these lines a cloned
            // column would fall back to the default settings.
            DataGridViewLimitTextBoxColumn col = (DataGridViewLimitTextBoxColumn)base.Clone();
            col.TextInputType = TextInputType;
            col.Min = Min;
            col.Max = Max;
            col.RegexValue = RegexValue;
            col.ChDoubleLen = ChDoubleLen;
            return col;
        }

        public class Cell : DataGridViewTextBoxCell
        {
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                TextBox box = DataGridView.EditingControl as TextBox;
                if (box != null)
                {
                    // The grid reuses one editing TextBox, so removing before adding keeps this
                    // cell from attaching its handler twice on later edits.
                    box.KeyPress -= OnEditKeyPress;
                    box.KeyPress += OnEditKeyPress;
                }
            }

            private void OnEditKeyPress(object sender, KeyPressEventArgs e)
            {
                // The settings are read from the owning column on every key, so column changes
                // take effect during an edit.
                DataGridViewLimitTextBoxColumn col = OwningColumn as DataGridViewLimitTextBoxColumn;
                if (col != null && !LimitTextBox.IsKeyAllowed(e.KeyChar, col.TextInputType))
                {
                    // A disallowed key is swallowed before any length check.
                    e.Handled = true;
                }
                else if (col != null && col.ChDoubleLen && !char.IsControl(e.KeyChar))
                {
                    TextBox box = (TextBox)sender;
                    // Builds the text as it would be after the key replaces the selection. The new
                    // char is appended at the end, which is fine because only the total count is
                    // used.
                    string text = box.Text.Remove(box.SelectionStart, box.SelectionLength) + e.KeyChar;
                    // Chars above 0xFF count 2. With MaxInputLength 4, "中a" counts 3, one more
                    // ASCII char gives 4 and is allowed, and a further one gives 5 and is blocked.
                    if (text.Sum(c => c > 0xFF ? 2 : 1) > col.MaxInputLength)
                    {
                        e.Handled = true;
                    }
                }
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
            {
                DataGridViewLimitTextBoxColumn col = OwningColumn as DataGridViewLimitTextBoxColumn;
                string text = formattedValue as string;
                if (col != null && !LimitTextBox.IsValid(text, col.TextInputType, col.Min, col.Max, col.RegexValue))
                {
                    // Invalid text gives back the cell's current Value, so the edit is dropped and
                    // the old value stays. Empty text counts as valid.
                    return Value;
                }
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }
    }
}
