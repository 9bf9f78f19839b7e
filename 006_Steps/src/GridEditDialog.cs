/*
 * Builds a fixed-layout dialog with a two-column grid and OK/Cancel buttons, meant to be
 * subclassed. OK first calls the virtual OnOk so a subclass can read the grid, then closes with
 * DialogResult.OK. Whether the grid is read-only follows EnableEdit as it stands when the form
 * loads.
 */
using System;
using System.Windows.Forms;

namespace Steps
{
    /// <summary>
    /// 表格编辑对话框：上方两列的表格，下方确定与取消；EnableEdit 为 false 时只读
    /// </summary>
    public class GridEditDialog : Form
    {
        protected readonly DataGridView _grid = new DataGridView();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        public bool EnableEdit { get; set; } = true;

        public GridEditDialog(string title, string col1, string col2)
        {
            Text = title;
            Width = 360;
            Height = 320;
            StartPosition = FormStartPosition.CenterParent;
            _grid.Dock = DockStyle.Top;
            _grid.Height = 230;
            _grid.Columns.Add("col1", col1);
            _grid.Columns.Add("col2", col2);
            _btnOk.Text = Common.Resource.Resource.ok;
            _btnOk.SetBounds(170, 245, 75, 25);
            // OnOk runs before DialogResult is set, so the subclass reads the grid before a modal
            // dialog closes.
            _btnOk.Click += (s, e) => { OnOk(); DialogResult = DialogResult.OK; };
            _btnCancel.Text = Common.Resource.Resource.cancel;
            _btnCancel.SetBounds(255, 245, 75, 25);
            _btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(_grid);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            // This is applied at Load, so EnableEdit may be set after construction but before
            // showing; turning editing off also removes the new-row line.
            Load += (s, e) => { _grid.ReadOnly = !EnableEdit; _grid.AllowUserToAddRows = EnableEdit; };
        }

        /// <summary>
        /// 确定时由子类读取表格
        /// </summary>
        protected virtual void OnOk()
        {
        }
    }
}
