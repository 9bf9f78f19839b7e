using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 自定义变量编辑：每行一个变量（名称、计算类型）
    /// </summary>
    public class EditGroup : Form
    {
        public enum ShowType
        {
            Normal,
            CellClick,
        }

        private readonly DataGridView _grid = new DataGridView();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        public Grouping Groups { get; private set; }

        public bool EnableEdit { get; set; } = true;

        public ShowType ShowMode { get; set; } = ShowType.Normal;

        public EditGroup(Grouping groups)
        {
            Groups = groups ?? new Grouping();
            Text = Common.Resource.Resource.CustomVar;
            Width = 360;
            Height = 320;
            StartPosition = FormStartPosition.CenterParent;
            _grid.Dock = DockStyle.Top;
            _grid.Height = 230;
            _grid.Columns.Add("colName", Common.Resource.Resource.Name);
            _grid.Columns.Add("colType", "Type");
            foreach (CustomVar item in Groups.ListCusGroup)
            {
                _grid.Rows.Add(item.Name, item.CusType.ToString());
            }
            _btnOk.Text = Common.Resource.Resource.ok;
            _btnOk.SetBounds(170, 245, 75, 25);
            _btnOk.Click += BtnOk_Click;
            _btnCancel.Text = Common.Resource.Resource.cancel;
            _btnCancel.SetBounds(255, 245, 75, 25);
            _btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(_grid);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            Load += (s, e) => { _grid.ReadOnly = !EnableEdit; _grid.AllowUserToAddRows = EnableEdit; };
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Grouping g = new Grouping();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                string name = row.Cells[0].Value as string;
                byte type;
                if (!string.IsNullOrWhiteSpace(name) && g.ListCusGroup.All(p => p.Name != name.Trim()))
                {
                    byte.TryParse(row.Cells[1].Value as string, out type);
                    g.ListCusGroup.Add(new CustomVar { Name = name.Trim(), CusType = type });
                }
            }
            Groups = g;
            DialogResult = DialogResult.OK;
        }
    }
}
