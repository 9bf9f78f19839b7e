/*
 * Builds a header context menu with one check item per column and keeps column visibility and the
 * caller's list of shown column names in step. The constructor applies the list to the grid once.
 * Each later click flips one column and updates that same list object, which the caller can keep
 * and store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 表头右键菜单：勾选要显示的列。
    /// listDisp 记录显示的列名（调用者保存它）；为空时显示全部列。fixedCols 总是显示，hidden 中的列不在菜单中。
    /// </summary>
    public class DataGridViewHeadMenu : ContextMenuStrip
    {
        private readonly DataGridView _grid;
        private readonly List<string> _listDisp;
        private readonly List<string> _fixed;
        private readonly List<string> _hidden;

        public DataGridViewHeadMenu(DataGridView grid, List<string> listDisp, List<string> fixedCols, List<string> hidden)
        {
            _grid = grid;
            _listDisp = listDisp ?? new List<string>();
            _fixed = fixedCols ?? new List<string>();
            _hidden = hidden ?? new List<string>();
            // An empty list is filled with the currently visible columns. Because it is the
            // caller's own list object when one was passed, the caller sees those names too.
            if (_listDisp.Count == 0)
            {
                _listDisp.AddRange(grid.Columns.Cast<DataGridViewColumn>().Where(p => p.Visible).Select(p => p.Name));
            }
            foreach (DataGridViewColumn col in grid.Columns)
            {
                // Columns named in hidden, and columns already invisible that the list does not
                // name, get no menu item and keep their current visibility.
                if (_hidden.Contains(col.Name) || !col.Visible && !_listDisp.Contains(col.Name))
                {
                    continue;
                }
                bool show = _fixed.Contains(col.Name) || _listDisp.Contains(col.Name);
                col.Visible = show;
                ToolStripMenuItem item = new ToolStripMenuItem(col.HeaderText);
                item.Tag = col;
                item.Checked = show;
                // Fixed columns are always shown, and their items are disabled so they can't be
                // unchecked.
                item.Enabled = !_fixed.Contains(col.Name);
                item.Click += Item_Click;
                Items.Add(item);
            }
        }

        private void Item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            DataGridViewColumn col = (DataGridViewColumn)item.Tag;
            item.Checked = !item.Checked;
            col.Visible = item.Checked;
            // Removing first keeps a name from being listed twice, and a re-checked column moves
            // to the end. For example, [A,B,C], uncheck B, then check B gives [A,C,B].
            _listDisp.Remove(col.Name);
            if (item.Checked)
            {
                _listDisp.Add(col.Name);
            }
        }

        public void Show(int x, int y)
        {
            Show(new System.Drawing.Point(x, y));
        }
    }
}
