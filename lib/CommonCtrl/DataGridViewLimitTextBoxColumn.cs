using System;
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

        public DataGridViewLimitTextBoxColumn()
        {
            CellTemplate = new Cell();
        }

        public override object Clone()
        {
            DataGridViewLimitTextBoxColumn col = (DataGridViewLimitTextBoxColumn)base.Clone();
            col.TextInputType = TextInputType;
            col.Min = Min;
            col.Max = Max;
            col.RegexValue = RegexValue;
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
                    box.KeyPress -= OnEditKeyPress;
                    box.KeyPress += OnEditKeyPress;
                }
            }

            private void OnEditKeyPress(object sender, KeyPressEventArgs e)
            {
                DataGridViewLimitTextBoxColumn col = OwningColumn as DataGridViewLimitTextBoxColumn;
                if (col != null && !LimitTextBox.IsKeyAllowed(e.KeyChar, col.TextInputType))
                {
                    e.Handled = true;
                }
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
            {
                DataGridViewLimitTextBoxColumn col = OwningColumn as DataGridViewLimitTextBoxColumn;
                string text = formattedValue as string;
                if (col != null && !LimitTextBox.IsValid(text, col.TextInputType, col.Min, col.Max, col.RegexValue))
                {
                    return Value;
                }
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }
    }
}
