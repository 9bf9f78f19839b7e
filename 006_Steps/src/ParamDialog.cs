/*
 * Provides a base dialog that subclasses fill with labelled input rows or one grid through two
 * virtual hooks. On Load, OnShowParam runs first so the subclass can add and fill controls. Then
 * every non-label control in the table is enabled or disabled, and the grid is made read-only or
 * not, according to EnableEdit. OK calls OnGetParam and closes only when it returns true, or
 * closes at once when editing is off, so nothing is read back from a read-only dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Steps
{
    /// <summary>
    /// 参数对话框：一行一个参数(名称与输入框)，或一个表格，下方确定与取消；EnableEdit 为 false 时只读。
    /// 子类在 OnShowParam 中填入、在 OnGetParam 中取回参数，取回失败(返回 false)时不关闭
    /// </summary>
    public class ParamDialog : Form
    {
        private readonly TableLayoutPanel _table = new TableLayoutPanel();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();
        protected DataGridView _grid;

        public bool EnableEdit { get; set; } = true;

        public ParamDialog()
        {
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Size = new Size(380, 200);
            _table.Dock = DockStyle.Fill;
            _table.ColumnCount = 2;
            _table.AutoScroll = true;
            // The first column is a fixed 140 pixels for labels, and the second takes the
            // remaining width.
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            // Right-to-left flow places the first-added button rightmost, so Cancel is added
            // before OK.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            _btnOk.Text = Common.Resource.Resource.ok;
            _btnCancel.Text = Common.Resource.Resource.cancel;
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnOk.Click += (s, e) =>
            {
                // A false result leaves DialogResult unset, so the dialog stays open and the
                // subclass reports the problem.
                if (!EnableEdit || OnGetParam())
                {
                    DialogResult = DialogResult.OK;
                }
            };
            buttons.Controls.Add(_btnCancel);
            buttons.Controls.Add(_btnOk);
            Controls.Add(_table);
            Controls.Add(buttons);
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            Load += (s, e) =>
            {
                OnShowParam();
                // This loop runs after OnShowParam, so controls added there are covered; controls
                // added later keep their own enabled state.
                foreach (Control c in _table.Controls)
                {
                    if (!(c is Label))
                    {
                        c.Enabled = EnableEdit;
                    }
                }
                if (_grid != null)
                {
                    _grid.ReadOnly = !EnableEdit;
                    _grid.AllowUserToAddRows = EnableEdit;
                }
            };
        }

        /// <summary>
        /// 加一行：名称与输入框
        /// </summary>
        protected TextBox AddText(string name)
        {
            TextBox box = new TextBox();
            AddRow(name, box);
            return box;
        }

        protected CheckBox AddCheck(string name)
        {
            CheckBox box = new CheckBox();
            AddRow(name, box);
            return box;
        }

        protected ComboBox AddCombo(string name, IEnumerable<string> items)
        {
            ComboBox box = new ComboBox();
            foreach (string item in items)
            {
                box.Items.Add(item);
            }
            AddRow(name, box);
            return box;
        }

        protected void AddRow(string name, Control ctrl)
        {
            ctrl.Dock = DockStyle.Fill;
            // The label and the control fill one two-column row in order, so each row is a
            // label-control pair.
            _table.Controls.Add(new Label { Text = name, AutoSize = true, Anchor = AnchorStyles.Left });
            _table.Controls.Add(ctrl);
            // Example: three rows grow the default height of 200 to 284.
            Height += 28;
        }

        /// <summary>
        /// 以表格编辑一组参数
        /// </summary>
        protected DataGridView AddGrid(params string[] columns)
        {
            _grid = new DataGridView();
            _grid.Dock = DockStyle.Fill;
            _grid.RowHeadersVisible = false;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string col in columns)
            {
                _grid.Columns.Add(col, col);
            }
            _table.Controls.Add(_grid);
            // Spanning both columns gives the grid a whole table row.
            _table.SetColumnSpan(_grid, 2);
            _table.RowStyles.Add(new RowStyle(SizeType.Absolute, 200));
            // The size is set outright, replacing any height already grown by AddRow.
            Size = new Size(460, 320);
            return _grid;
        }

        /// <summary>
        /// 表格中有内容的行的各单元格文字
        /// </summary>
        protected List<string[]> GridRows()
        {
            // This method needs AddGrid to have been called first.
            List<string[]> rows = new List<string[]>();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                // The uncommitted new-row line is skipped, and rows whose trimmed first cell is
                // blank are dropped below.
                if (row.IsNewRow)
                {
                    continue;
                }
                string[] cells = new string[_grid.ColumnCount];
                for (int i = 0; i < cells.Length; i++)
                {
                    // Null cells become empty strings, so every array holds one trimmed string per
                    // column.
                    cells[i] = row.Cells[i].Value == null ? string.Empty : row.Cells[i].Value.ToString().Trim();
                }
                if (!string.IsNullOrWhiteSpace(cells[0]))
                {
                    rows.Add(cells);
                }
            }
            return rows;
        }

        protected virtual void OnShowParam()
        {
        }

        protected virtual bool OnGetParam()
        {
            return true;
        }

        /// <summary>
        /// 文字是数字(空也可以)，否则提示并选中该框
        /// </summary>
        protected static bool CheckNumber(TextBox box)
        {
            double v;
            // Blank text passes, so callers must handle an empty value themselves. Example: "1.5"
            // passes, while "abc" shows the message and focuses the box.
            if (string.IsNullOrWhiteSpace(box.Text) || double.TryParse(box.Text, out v))
            {
                return true;
            }
            MessageBox.Show(Common.Resource.Resource.valueEmpty);
            box.Focus();
            return false;
        }
    }
}
