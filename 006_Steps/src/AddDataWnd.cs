/*
 * Grid dialog for editing a list of string values, one per row. OnShowParam loads ListData into
 * the grid. OnGetParam reads every row except the new-row placeholder back into a new list,
 * trimming each value. For a control step, rows cannot be added or deleted.
 */
using System.Collections.Generic;

namespace Steps
{
    /// <summary>
    /// 编辑一组数据：每行一个值(控制工步中为转接板写功能的各数据)
    /// </summary>
    public class AddDataWnd : ParamDialog
    {
        public bool IsCtrlStep { get; set; }
        public List<string> ListData { get; set; } = new List<string>();

        public AddDataWnd()
        {
            Text = Common.Resource.Resource.value;
            AddGrid(Common.Resource.Resource.value);
        }

        protected override void OnShowParam()
        {
            foreach (string value in ListData)
            {
                _grid.Rows.Add(value);
            }
            if (IsCtrlStep)
            {
                // 控制工步的数据个数由写功能决定，只改值
                _grid.AllowUserToAddRows = false;
                _grid.AllowUserToDeleteRows = false;
            }
        }

        protected override bool OnGetParam()
        {
            List<string> list = new List<string>();
            foreach (System.Windows.Forms.DataGridViewRow row in _grid.Rows)
            {
                // The placeholder row for new entries is skipped, so it never adds an empty value.
                if (!row.IsNewRow)
                {
                    // An empty cell becomes an empty string, so the result keeps one entry per
                    // row; rows " 5 " and an empty cell give ["5", ""].
                    list.Add(row.Cells[0].Value == null ? string.Empty : row.Cells[0].Value.ToString().Trim());
                }
            }
            ListData = list;
            return true;
        }
    }
}
