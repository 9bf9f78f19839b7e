/*
 * Gates edits in the step grid: editing is refused when it is switched off or the cell is
 * read-only, values from the third column on are range-checked against the row's step type, and
 * the row's error text is cleared once editing ends.
 */
using System.Windows.Forms;
using Common;

namespace Steps
{
    public partial class StepListPanel
    {
        /// <summary>
        /// 不能编辑或只读的单元格不进入编辑
        /// </summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!_enableEdit || IsReadOnly(cell))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 编辑结束时清掉该行的错误提示
        /// </summary>
        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView1.Rows[e.RowIndex].ErrorText = string.Empty;
        }

        /// <summary>
        /// 输入的值超出量程或精度时留在编辑中
        /// </summary>
        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Columns 0 and 1 are never range-checked.
            if (e.ColumnIndex < 2)
            {
                return;
            }
            DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // The column's Name picks the limit type, so renaming a column changes which limits
            // apply.
            SysStepLimit.type colType = SysStepLimit.TextToType(dataGridView1.Columns[e.ColumnIndex].Name);
            if (!CheckRange(cell, GetStepType(e.RowIndex), colType))
            {
                // Cancelling keeps the cell in edit mode until its value passes CheckRange.
                e.Cancel = true;
            }
        }
    }
}
