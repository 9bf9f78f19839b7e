/*
 * Shows each NetCommItem as a tab page and keeps the window caption equal to the selected tab's
 * text. When an editor reports a new title through RefreshNetCommItem, the matching page is found
 * by comparing the sender with each item's Editor. That page's text is updated and the caption is
 * refreshed. A static helper also gathers the selected rows of any grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Steps
{
    /// <summary>
    /// 通讯窗口：每个 NetCommItem 一页，页标题随编辑窗口的标题刷新
    /// </summary>
    public class NetCommWnd : Form
    {
        private readonly TabControl _tabs = new TabControl();

        /// <summary>
        /// 编辑窗口的标题或保存状态改变时调用
        /// </summary>
        public EventHandler<CommItemEvent> RefreshNetCommItem;

        public NetCommWnd()
        {
            _tabs.Dock = DockStyle.Fill;
            _tabs.SelectedIndexChanged += (s, e) => RefreshTitle();
            Controls.Add(_tabs);
            // The handler is a public delegate field set to this method, so callers invoke it
            // directly and may replace it.
            RefreshNetCommItem = OnRefreshNetCommItem;
        }

        public void AddItem(NetCommItem item)
        {
            item.TopLevel = false;
            item.FormBorderStyle = FormBorderStyle.None;
            item.Dock = DockStyle.Fill;
            TabPage page = new TabPage(item.Text);
            page.Controls.Add(item);
            _tabs.TabPages.Add(page);
            AddOwnedForm(item);
            item.Show();
            RefreshTitle();
        }

        private void OnRefreshNetCommItem(object sender, CommItemEvent e)
        {
            foreach (TabPage page in _tabs.TabPages)
            {
                NetCommItem item = page.Controls.OfType<NetCommItem>().FirstOrDefault();
                if (item != null && item.Editor == sender)
                {
                    page.Text = e.Title;
                }
            }
            RefreshTitle();
        }

        /// <summary>
        /// 窗口标题为当前页的编辑窗口的标题
        /// </summary>
        private void RefreshTitle()
        {
            Text = _tabs.SelectedTab == null ? string.Empty : _tabs.SelectedTab.Text;
        }

        /// <summary>
        /// 表格中选中单元格所在的行：bAscending 时按行号从小到大，否则从大到小（便于逐行删除）
        /// </summary>
        public static Dictionary<int, DataGridViewRow> GetSelectRow(DataGridView dataGridView, bool bAscending = true)
        {
            Dictionary<int, DataGridViewRow> dic = new Dictionary<int, DataGridViewRow>();
            // Rows are gathered from both selected cells and whole selected rows. The range filter
            // drops header indexes such as -1, and Distinct keeps each row once. Example: cells in
            // rows 3 and 1 plus selected row 3 are added as 1, 3, or as 3, 1 when descending.
            IEnumerable<int> rows = dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(p => p.RowIndex)
                .Concat(dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(p => p.Index))
                .Where(p => p >= 0 && p < dataGridView.RowCount).Distinct();
            foreach (int row in bAscending ? rows.OrderBy(p => p) : rows.OrderByDescending(p => p))
            {
                dic[row] = dataGridView.Rows[row];
            }
            return dic;
        }
    }
}
